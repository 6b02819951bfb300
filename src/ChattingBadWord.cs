/*
 * Censors chat text against a table of word-to-replacement pairs loaded by SetBadWordPattern.
 * CheckBadWord returns the text with every matching key replaced, and IsBadWord reports whether
 * either replacement pass changed it. Private helpers also build a case-insensitive regex that
 * matches listed words even with whitespace between their letters, and mask each match with
 * asterisks.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
public class ChattingBadWord
{
    /// <summary>
    /// Stays empty until SetBadWordPattern runs, so before then no text is changed or flagged.
    /// </summary>
    private static Dictionary<string, string> _comparePattern = new Dictionary<string, string>();

    public static string CheckBadWord(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        text = ReplaceBadWordFilterString(text);
        text = ReplaceComparePattern(text);

        return text;
    }

    public static bool IsBadWord(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        string bdStr = ReplaceBadWordFilterString(text);
        // Detection works by comparison, since a replacement changes the string. A key whose
        // replacement equals itself is therefore never flagged.
        bool bIsBad = !bdStr.Equals(text);
        if (bIsBad == false)
        {
            string result = ReplaceComparePattern(text);
            bIsBad = !result.Equals(text);
        }
        return bIsBad;
    }

    private static string ReplaceBadWordFilterString(string text)
    {
        return text;
    }

    private static string ReplaceComparePattern(string text)
    {
        foreach (KeyValuePair<string, string> it in _comparePattern)
        {
            // Keys are replaced in the dictionary's enumeration order, so one replacement can
            // produce text that a later key then matches.
            if (text.Contains(it.Key) && false == string.IsNullOrEmpty(it.Key))
            {
                text = text.Replace(it.Key, it.Value);
            }
        }

        return text;
    }

    public static void SetBadWordPattern()
    {
        _comparePattern = GameData.GetTable<DataTable.BadWordFilter>().GetBadWordCompareData();
    }
    
    /// <summary>
    /// Overwrites each element of badWords. Example: "a.b" loses its '.', becomes "a\s*b", and the
    /// pattern is "\b(a\s*b)\b".
    /// </summary>
    private static string SetRegexFilter(string[] badWords)
    {
        string pattern = @"\b(";

        for(int i = 0; i < badWords.Length; i++)
        {
            string filterData = badWords[i].Replace("*", string.Empty);
            filterData = filterData.Replace("+", string.Empty);
            filterData = filterData.Replace("?", string.Empty);
            filterData = filterData.Replace("+", string.Empty);
            filterData = filterData.Replace("-", string.Empty);
            filterData = filterData.Replace(".", string.Empty);
            filterData = filterData.Replace("//", string.Empty);
            filterData = filterData.Replace("(", string.Empty);
            filterData = filterData.Replace(")", string.Empty);

            badWords[i] = JoinWhiteSpaceFilter(filterData);
        }

        pattern += string.Join("|", badWords);
        pattern += @")\b";

        return pattern;
    }

    private static string BadWordFilter(string input, string pattern)
    {
        string resultStr = string.Empty;
        try
        {
            string source = input;
            string regexPattern = pattern;
            MatchEvaluator evaluator = (System.Text.RegularExpressions.Match match) => { return new string('*', match.Length); };
            resultStr = Regex.Replace(source, regexPattern, evaluator, RegexOptions.IgnoreCase);
        }
        catch (Exception)
        {
        }

        // Returns string.Empty, not the input, when the pattern fails to compile or match.
        return resultStr;
    }

    //!섞어서 쓰면 문제가 생기기 때문에 단어 사이 공백 추가
    private static string JoinWhiteSpaceFilter(string data)
    {
        // Example: "abc" becomes "a\s*b\s*c", so "a b c" matches too.
        char[] chars = data.ToCharArray();
        string[] strArray = new string[chars.Length];

        for (int i = 0; i < chars.Length; i++)
        {
            strArray[i] = chars[i].ToString();
        }

        return (string.Join(@"\s*", strArray));
    }
}
