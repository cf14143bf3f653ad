/*
 * Plain holder for an OtherDamageType, an untyped object value and a System.Type field.
 */
using System;
using UnityEngine;

public class OtherDamageArgs
{
    public Type type;
    public object argValue;
    public OtherDamageType damageType;
}
