/*
 * Contract with two parameterless members, Reset and Set, that every implementing table must
 * provide.
 */
using UnityEngine;


public interface IDataTable
{
    void Reset();
    void Set();
}
