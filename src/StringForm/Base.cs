/*
 * Wraps one base string row as its index plus a ten-slot array indexed by eLang, which
 * StringTable_Base.GetString reads using the language fixed at load.
 */
using UnityEngine;
using Model;

namespace StringForm
{
    public class Base
    {
        public Base(object model)
        {
            String_Base baseForm = (String_Base)model;
            Idx = baseForm.Idx;

            // Slots for languages not copied below stay null.
            Data = new string[10];
            Data[(int)eLang.KOR] = baseForm.Kor;
            Data[(int)eLang.ENG] = baseForm.Eng;
            Data[(int)eLang.CHN_GAN] = baseForm.Chn_gan;
            Data[(int)eLang.CHN_BUN] = baseForm.Chn_bun;
            Data[(int)eLang.JPN] = baseForm.Jpn;
            Data[(int)eLang.IND] = baseForm.Ind;
        }

        public int Idx {get; set;}
        public string[] Data;
    }
}
