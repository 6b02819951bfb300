/*
 * Side-panel hero card. UpdateHero re-runs Setup with new hero data while keeping the existing
 * sequence and click callback. OnClick passes the current hero data to that callback when one is
 * set.
 */
using DataForm;
using UnityEngine;

namespace UIDataModel
{
    public class SideHeroInfo : UIHeroBigInfoBase
    {
        public void UpdateHero(QueryForm.HeroInfoData data)
        {
            Setup(_Seq, data, _onclick);
        }

        private void OnClick()
        {
            if (_onclick != null)
            {
                _onclick(_heroData);
            }
        }
    }
}
