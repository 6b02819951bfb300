/*
 * Builds, for each base tutorial, the ordered list of tutorial events it plays, keyed by that base
 * tutorial's Idx. Set first asks the Tutorial_Base table for all base tutorials, so that table's
 * data decides the keys. It then converts every event row and slices the events into each base
 * tutorial's begin-to-end range.
 */
using System.Collections.Generic;
using Model;
using System;
using ZeroFormatter;

namespace DataTable
{
    public class Tutorial_Event : IDataTable
    {
        //(튜토리얼 BASE의 인덱스, 이벤트 인덱스)
        Dictionary<int, List<DataForm.Tutorial_Event>> _data = new Dictionary<int, List<DataForm.Tutorial_Event>>();
        public void Reset()
        {
            _data.Clear();
            Set();
        }
        /// <summary>
        /// 튜토리얼의 키: Tutorial_Base의 Idx
        /// 튜토리얼의 value : Trigger 타입, 텍스트, 해당하는 UI 오브젝트 명, 화살표의 위치를 리스트로 존재
        /// </summary>
        public void Set()
        {
            if(_data.Count > 0)
            {
                return;
            }
            var loader = new ZeroFormatterLoader<Model.Tutorial_Event, Model.Tutorial_EventList>();
            loader.Deserialize(eTableDataName.Tutorial_Event.ToString());

            List<DataForm.Tutorial_Base> baseTutorialList = GameData.GetTable<Tutorial_Base>().GetTutorial_Base_List();
            for(var i = 0; i < baseTutorialList.Count; i++)
            {
                // Dictionary.Add throws if two base tutorials share an Idx. Every base tutorial
                // gets a list, even if no event falls in its range.
                _data.Add(baseTutorialList[i].Idx, new List<DataForm.Tutorial_Event>());
            }
            List<DataForm.Tutorial_Event> eventList = new List<DataForm.Tutorial_Event>();
            for (var i = 0; i < loader._Tables.Count; i++)
            {
                var model = loader._Tables[i];
                DataForm.Tutorial_Event t_event = new DataForm.Tutorial_Event();
                t_event.Idx = model.Idx;
                t_event.Type = (DataForm.Tutorial_Event.eTutorial_EventType)model.Event_Type_Idx;
                t_event.PosX = model.PosX;
                t_event.PosY = model.PosY;
                t_event.StringIdx = model.String_Idx;
                t_event.ResName = model.Resoure_Name;
                t_event.BattleMode = (eBattleModeType)model.Battle_Mode_Type_Idx;
                t_event.Battle_Mode_Type_Value = model.Battle_Mode_Type_Value;
                t_event.Box_Shape_Idx = (DataForm.Tutorial_Event.eTutorial_BoxShape)model.Box_Shape_Idx;
                t_event.Button_Type_Number = model.Button_Type_Number;
                t_event.Button_Idx = model.Button_Idx;
                t_event.Delay = model.Delay;
                t_event.Sound_Idx = model.Sound_Idx;
                eventList.Add(t_event);
            }

            // For each base tutorial, events are taken in table order, starting at the first one
            // whose Idx is at least BeginTutorial and ending with the one equal to EndTutorial.
            // Example: begin 10, end 12 and events 8 to 13 in order give 10, 11, 12. If no event
            // equals EndTutorial, every later event is added. Overlapping ranges share the same
            // event objects.
            for (int i = 0; i < baseTutorialList.Count; i++)
            {
                int baseIdx = baseTutorialList[i].Idx;
                int beginIdx = baseTutorialList[i].BeginTutorial;
                int endIdx = baseTutorialList[i].EndTutorial;

                for(int j = 0; j < eventList.Count; j++)
                {
                    if(eventList[j].Idx < beginIdx)
                    {
                        continue;
                    }

                    _data[baseIdx].Add(eventList[j]);

                    if (endIdx == eventList[j].Idx)
                    {
                        j++;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns null for an Idx that is not a base tutorial.
        /// </summary>
        public List<DataForm.Tutorial_Event> GetEventList(int Idx)
        {
            List<DataForm.Tutorial_Event> data = null;
            _data.TryGetValue(Idx, out data);
            return data;
        }
        
    }
}
