/*
 * LitJson delegates: a wrapper factory, plus exporter and importer callbacks in public generic and
 * internal object-typed forms.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory ();

    public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
    internal delegate void ExporterFunc (object obj, JsonWriter writer);

    public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
    internal delegate object ImporterFunc (object input);
}
