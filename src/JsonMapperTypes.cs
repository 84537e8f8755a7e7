/*
 * Delegates for JSON import conversion and wrapper creation, plus PropertyMetadata, which holds a
 * member's reflection info, its type and whether it is a field.
 */
using System;
using System.Reflection;

internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

public delegate IJsonWrapper WrapperFactory();

internal struct PropertyMetadata
{
    public MemberInfo Info;

    public bool IsField;

    public Type Type;
}
