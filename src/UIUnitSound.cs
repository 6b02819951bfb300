/*
 * Plays a random select voice for a unit and keeps the last unit, and the time its clip ends, in
 * static fields. Selecting another unit stops the current select voice and plays a new one.
 * Selecting the same unit plays again only after its clip has ended.
 */
using UnityEngine;

public class UIUnitSound
{
    private static eUnitName _preUintName = eUnitName.none;
    private static float _time = 0.0f;
    private static System.Collections.ArrayList selectSoundList = new System.Collections.ArrayList();

    public static void PlaySound_Select(eUnitName unitName)
    {
        eSoundType soundType = eSoundType.voice_heroSelect;

        bool sameUnit = (unitName == _preUintName);
        if (sameUnit == false)
        {
            SingletonMono<BLAudioPlayer>.Instance.StopSound(soundType);
        }
        if (sameUnit == false || (sameUnit == true && _time < Time.time))
        {
            var statTable = GameData.GetTable<DataTable.Stats>().GetData(unitName);
            if (statTable == null)
                return;

            // The shared list is refilled with the unit's non-zero sound indices.
            selectSoundList.Clear();
            AddSoundList(statTable.Hero_Select_Sound_1, ref selectSoundList);
            AddSoundList(statTable.Hero_Select_Sound_2, ref selectSoundList);
            AddSoundList(statTable.Hero_Select_Sound_3, ref selectSoundList);

            if (selectSoundList.Count > 0)
            {
                // The unit is stored only once it has a sound, so a unit with none never becomes
                // the previous unit.
                _preUintName = unitName;
                var idx = BLUtils._Random.Next(0, selectSoundList.Count - 1);
                SingletonMono<BLAudioPlayer>.Instance.PlaySound((int)selectSoundList[idx], 1.0f, false);

                var audioClip = SingletonMono<BLAudioPlayer>.Instance.GetClip((int)selectSoundList[idx], soundType);
                float clipLegth = (audioClip != null) ? audioClip.length : 0.0f;
                // A missing clip gives a length of 0, so the same unit may play again on the next
                // call.
                _time = Time.time + clipLegth;
            }
        }
    }

    private static void AddSoundList(int idx, ref System.Collections.ArrayList list)
    {
        if (idx != 0)
            list.Add(idx);
    }
}
