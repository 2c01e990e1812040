/*
 * Numbered kinds of command-line switch, from Simple = 0 to PostChar = 4.
 */
namespace SevenZip.CommandLineParser
{
    public enum SwitchType
    {
        Simple = 0,
        PostMinus = 1,
        LimitedPostString = 2,
        UnLimitedPostString = 3,
        PostChar = 4,
    }
}
