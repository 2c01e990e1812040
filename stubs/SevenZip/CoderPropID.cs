// Stand-in for the LZMA SDK (SevenZip.CoderPropID): the ids of coder properties that
// ISetCoderProperties (src/SevenZip/ICoder.cs) takes. The game sets no coder property, so no id is
// named.
namespace SevenZip
{
    public enum CoderPropID
    {
    }
}
