/*
 * Copies positional row values into an object's public instance fields by reflection, and lists
 * the type names in a namespace. MapAllFields pairs the n-th source value with the n-th field that
 * GetFields returns, converting each value to that field's type.
 */
using System.Collections.Generic;
using System.Reflection;
using System;
using UnityEngine;
using Model;
using DataTable;

public class ModelMappingController
{
    public static void MapAllFields(object[] source, object dst)
    {
        int srcIdx = 0;
        FieldInfo[] dstFields = dst.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        try
        {
            foreach (FieldInfo fi in dstFields)
            {
                if (fi != null)
                {
                    // Unwraps Nullable so that Convert.ChangeType targets int rather than int?,
                    // which it cannot convert to. Null source values stay null.
                    Type type = Nullable.GetUnderlyingType(fi.FieldType) ?? fi.FieldType;
                    object safeValue = (source[srcIdx] == null) ? null : Convert.ChangeType(source[srcIdx], type);

                    fi.SetValue(dst, safeValue);
                    ++srcIdx;
                }
            }
        }
        catch (InvalidCastException)
        {
        }
        catch (FormatException)
        {
        }
    }

    /// <summary>
    /// Returns the names of all types in the executing assembly whose namespace equals nameSpace.
    /// </summary>
    public static List<string> GetClasses(string nameSpace)
    {
        Assembly asm = Assembly.GetExecutingAssembly();
        List<string> nameList = new List<string>();
        List<string> modelList = new List<string>();

        foreach (var types in asm.GetTypes())
        {
            if (types.Namespace == nameSpace)
            {
                nameList.Add(types.Name);
            }
        }

        foreach (var name in nameList)
        {
            modelList.Add(name);
        }

        return modelList;
    }
}
