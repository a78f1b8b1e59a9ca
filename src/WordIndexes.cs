/*
 * Holds five static string-to-int tables shared program-wide; each stays null until some code
 * assigns it.
 */
using System.Collections.Generic;

internal class WordIndexes
{
    internal static Dictionary<string, int> RootIndex;
    internal static Dictionary<string, int> SuffixIndex;
    internal static Dictionary<string, int> QuestionIndex;
    internal static Dictionary<string, int> StemIndex;
    internal static Dictionary<string, int> AbbreviationIndex;
}
