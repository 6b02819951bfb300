/*
 * Pairs an id with a level; both Clone overloads return a MemberwiseClone, which fully separates
 * the copies because the fields are plain ints.
 */
using System;

namespace DataForm
{
    public class BuffInfo : ICloneable
    {
        public int _id;
        public int _level;

        public BuffInfo(int id, int lv)
        {
            _id = id;
            _level = lv;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public BuffInfo Clone()
        {
            return (BuffInfo)MemberwiseClone();
        }
    }
}
