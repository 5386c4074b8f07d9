/*
 * Declares PropertyMetadata, which holds a member's reflection info, whether it is a field, and
 * its type, plus importer and exporter delegates in untyped and generic forms.
 */
using System;
using System.Reflection;


namespace LitJson
{
    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool       IsField;
        public Type       Type;
    }


    internal delegate object ImporterFunc (object input);
    public   delegate TValue ImporterFunc<TJson, TValue> (TJson input);

    internal delegate void ExporterFunc (object obj, JsonWriter writer);
    public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
