// Written from its one caller (HSNYKerelem): the kind of change a NewLog entry records; 0 is a change of data, as the other callers set it.
namespace synoro.Class.HSNY
{
    public enum EventType
    {
        Modositas = 0
    }
}
