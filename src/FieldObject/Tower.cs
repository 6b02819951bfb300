/*
 * A domination tower that sets itself up from its own table entry with itself as owner and no
 * attack, joins both teams, and draws on the PreEffect layer. Each of its three states pairs an
 * aura effect with a looping standing clip, and switching state hides the previous aura. The tower
 * also tracks charging line effects per unit id, each drawn from its laser_point child to a target
 * unit's body socket, until that id is removed.
 */
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using DataTable;
using StaticFunction;
using ExtensionMethods;

namespace FieldObject
{
    public class Tower : SpineObject
    {
        enum eTowerState { normal, blue, red }
        enum eTowerAnimation{ standing, standing_blue, standing_red }
        EffectBase _stateEffect;
        Transform _start;
        Transform _target;
        
        Dictionary<uint, LineRendererEffect> _effects = new Dictionary<uint, LineRendererEffect>();
        
        void Awake()
        {
            // Cached in Awake, so the line origin is known before any SetLineEffect call.
            _start = gameObject.FindChildRecursively("laser_point");
        }

        public override void Setup()
        {
            var data = GetTableData(eFieldObjectID.domination_tower);
            // With a null attack operation, the attack setup returns early, so the tower has no
            // attack targets of its own.
            Setup(this, data, null);
            
            // Overrides the team that Setup copied from the owner, which here is the tower itself.
            ChangeTeam(eTeamType.both);

            SetSortingLayer(eSortingLayerType.PreEffect.ToString());
            ChangeState(eTowerState.normal);
        }

        protected override void ChangeTeamLayerProc(eTeamType teamType)
        {
            /// layer(26), 바닥에 부딪히지 않고 통과할 수 있어야 한다 
            gameObject.layer = 26;
        }

        public void ChangeStateBlue()
        {
            ChangeState(eTowerState.blue);
        }

        public void ChangeStateRed()
        {
            ChangeState(eTowerState.red);
        }

        /// <summary>
        /// For example, blue gives the effect "tower_aura_effect_blue" and the looping animation
        /// "standing_blue".
        /// </summary>
        void ChangeState(eTowerState state)
        {
            var effectName  = GetEffectString(state);
            PlayStateEffect(effectName);

            var aniName     = GetAnimationName(state);
            PlayAnimation(aniName, true);
        }

        string GetEffectString(eTowerState state)
        {
            return string.Format("tower_aura_effect_{0}", state.ToString());
        }

        string GetAnimationName(eTowerState state)
        {
            if(state == eTowerState.normal) return eTowerAnimation.standing.ToString();
            
            return (state == eTowerState.blue) ?
                eTowerAnimation.standing_blue.ToString() : eTowerAnimation.standing_red.ToString();
        }

        void PlayStateEffect(string effectName)
        {
            if(null != _stateEffect) _stateEffect.gameObject.SetActive(false);
            _stateEffect = EffectManager.PlayEffect(this, effectName, _Transform);
        }
        
        /// draw target line effect
        public void SetLineEffect(uint uID, Unit target)
        {
            // A new charging effect is played on every call, even for a uID already tracked. An
            // earlier effect for the same uID is hidden, and the latest is stored for RemoveLineEffect.
            var effect = EffectManager.PlayEffect(this, "tower_aura_effect_charging", _Transform);
            // When no effect is spawned, nothing is tracked and any earlier line for this id stays
            // as it was.
            if(null == effect) return;

            // A single field shared by all ids, so it holds the target of the latest call.
            _target = target.GetSocketTransBody();
            var lineEft = effect.GetComponent<LineRendererEffect>();
            lineEft.SetHomeAndTarget(_start, _target);


            LineRendererEffect prevEft = null;
            if(_effects.TryGetValue(uID, out prevEft) == true && prevEft != lineEft) prevEft.gameObject.SetActive(false);
            _effects[uID] = lineEft;
        }
        
        public void RemoveLineEffect(uint uID)
        {
            LineRendererEffect lineEft = null;
            // An unknown id is a no-op.
            if(_effects.TryGetValue(uID, out lineEft) == false) return;

            lineEft.gameObject.SetActive(false);
            _effects.Remove(uID);
        }
    }
}
