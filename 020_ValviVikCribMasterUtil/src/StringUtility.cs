using System.Collections;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

namespace ValviVik.CribMaster.Util
{
  /// <summary>
  /// Static class containing miscellaneous string manipulation utilities.
  /// </summary>
  public static class StringUtility
  {
    public static int IndexOfFirstNotIn(string candidate, string chars)
    {
      // Returns -1 when every character is in chars or candidate is empty: ("007", "0") gives 2.
      for (int i = 0; i < candidate.Length; i++)
        if (chars.IndexOf(candidate[i]) < 0)
            return i;
      return -1;
    }

    public static bool IsNumeric(string candidate)
    {
      // \d also matches non-ASCII Unicode digits, and there is no sign or decimal point, so "-1"
      // and "1.5" give false.
      return !string.IsNullOrEmpty(candidate) && Regex.IsMatch(candidate, @"^\d+$");
    }

    public static bool IsWhiteSpace(this string candidate)
    {
      bool result = true;
      // An empty string gives true; null throws.
      foreach (char c in candidate)
        if (!char.IsWhiteSpace(c))
        {
          result = false;
          break;
        }
      return result;
    }

    public static string RemoveWhitespace(string input)
    {
      return new string(input.Where(c => !char.IsWhiteSpace(c)).ToArray());
    }

    /// <summary>
    /// Insert a space before each run of capitals
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string Spacify(string source)
    {
      // Strings shorter than two characters are returned unchanged.
      if ( String.IsNullOrEmpty(source) || source.Length < 2)
        return source;

      StringBuilder result = new StringBuilder();
      result.Append(source[0]);
      bool prevWasUpper = Char.IsUpper(source[0]);
      for (int i = 1; i < source.Length; ++i)
      {
        // A space goes only before the first capital of a run: "MyXMLFile" becomes "My XMLFile".
        if ( Char.IsUpper(source[i]))
        {
          if (!prevWasUpper)
          {
            // Check the last char to see if its whitespace
            if ( !Char.IsWhiteSpace(source[i-1]))
              result.Append(' ');
            prevWasUpper = true;
          }
        }
        else
        {
          prevWasUpper = false;
        }
        result.Append(source[i]);
      }

      return result.ToString();
    }

    public static string InsertSpacesBeforeCapitals(string candidate)
    {
      bool hasLowers = false;

      foreach (char c in candidate)
        if (char.IsLower(c))
        {
          hasLowers = true;
          break;
        }

      // With no lower-case letters the text is recased instead: "PART NO" becomes "Part no". An
      // empty string throws at candidate[0].
      if (!hasLowers)
      {
        return char.ToUpper(candidate[0]) + candidate.ToLowerInvariant().Substring(1);
      }

      StringBuilder result = new StringBuilder();

      // Starting prior at a capital means no space is ever put before the first character. A space
      // goes only where a lower-case letter is followed by a capital: "partNumber" becomes "part
      // Number".
      char prior = 'A';
      foreach( char c in candidate)
      {
        if ( char.IsUpper(c) && char.IsLower(prior) )
          result.Append(' ');
        result.Append(c);
        prior = c;
      }
      return result.ToString();
    }

    /// <summary>
    /// removes a character
    /// </summary>
    /// <param name="strIn"></param>
    /// <param name="RemoveMe"></param>
    /// <returns></returns>
    public static string RemoveThisCharacter(string strIn, Char RemoveMe)
    {
      if (string.IsNullOrEmpty(strIn))
        return strIn;

      string tmpStr = strIn;

      // Find the first occurrence of the character
      Int32 idx = tmpStr.IndexOf(RemoveMe);
      // Every occurrence is removed: "a-b-c" with '-' gives "abc".
      while (idx > -1)
      {
        // remove the character
        tmpStr = tmpStr.Remove(idx, 1);

        // Find the next one
        idx = tmpStr.IndexOf(RemoveMe);
      }

      // send back the result
      return tmpStr;
    }

    /// <summary>
    /// Translate IsNull(X) into X IS NULL
    /// so i can convert the where class to SQL indentifiers
    /// </summary>
    /// <param name="strIn"></param>
    /// <returns></returns>
    public static string TranslateIsNull(string strIn)
    {
       if (string.IsNullOrEmpty(strIn))
        return strIn;
      
      string tmpStr = strIn;

      // Find the first occurrence
      Int32 idx = tmpStr.IndexOf("IsNull");
      while (idx > -1)
      {
        // The match on "IsNull" is case-sensitive, and the parentheses are searched from that
        // point: "IsNull(Qty) AND x" becomes "Qty IS NULL  AND x".
        int firstOne = tmpStr.IndexOf('(', idx);
        int lastOne = tmpStr.IndexOf(')', idx);

        string column = tmpStr.Substring(firstOne + 1, lastOne - firstOne - 1);

        tmpStr = tmpStr.Substring(0,idx) + column + " IS NULL " + tmpStr.Substring(lastOne +1);

        // Find the next one
        idx = tmpStr.IndexOf("IsNull");
      }

      // send back the result
      return tmpStr;
    }

		/// <summary>
		/// Last Index of Candidate in passed string builder
		/// </summary>
    public static int LastIndexOf(StringBuilder sb, string candidate)
    {
      // An empty candidate, or one longer than the builder, gives -1.
      if (string.IsNullOrEmpty(candidate) || (candidate.Length > sb.Length))
        return -1;

      // Scans backwards from the last place candidate fits and returns its start, or -1 once sbPos
      // passes zero: "a,b," with "," gives 3.
      int sbPos = sb.Length - candidate.Length;
      while (sbPos >= 0)
      {
        int charPos;
        for (charPos = 0; charPos < candidate.Length && sb[sbPos + charPos] == candidate[charPos]; charPos++); // NULL BODY
        if (charPos == candidate.Length)
          break;
        sbPos--;
      }
      return sbPos;
    }
    
    /// <summary>
    /// The lookarounds skip escaped "{{0}}", and alignment or format parts are allowed, so
    /// "{0,5:N2}" yields index 0.
    /// </summary>
    static readonly Regex FormatSpecifierRegex = new Regex(@"(?<!\{)\{([0-9]+)[^\}]*?\}(?!\})", RegexOptions.Compiled);
    /// <summary>
    /// Look for any reference to {n} syntax within the string
    /// Does not find any escaped format e.g. '{{0}').
    /// Returns a list of references that is converted to integers
    /// e.g.
    /// {1} {2} {0}" would return 1,2,0
    /// </summary>
    public static IEnumerable<int> EnumerateArgIndexes(string formatString)
    {
      // int.Parse throws OverflowException for an index above Int32.MaxValue.
      return from Match m in FormatSpecifierRegex.Matches(formatString)
              select int.Parse(m.Groups[1].Value);
    }

    /// <summary>
    /// Return the minimum argument count to satisfy the format string 
    /// i.e. Max argument index + 1
    /// </summary>
    /// <param name="formatString"></param>
    /// <returns></returns>
    public static int GetMinimumArgCount(string formatString)
    {
      if (string.IsNullOrEmpty(formatString))
        return 0;
      // "{2} {0}" gives 3; a string without placeholders gives -1 + 1 = 0.
      return EnumerateArgIndexes(formatString).DefaultIfEmpty(-1).Max() + 1;
    }

    /// <summary>
    /// Is there are any arguments {n} found within the format string
    /// </summary>
    /// <param name="formatString"></param>
    /// <returns></returns>
    public static bool HasArguments(string formatString)
    {
      // Unlike GetMinimumArgCount, a null formatString throws here.
      return FormatSpecifierRegex.IsMatch(formatString);
    }

    /// <summary>
    /// Append the string and escape it
    /// </summary>
    /// <param name="builder"></param>
    /// <param name="p1"></param>
    /// <param name="escapees"></param>
    /// <param name="escapeChar"></param>
    public static void AppendEscape(StringBuilder builder, string p1, char[] escapees, char escapeChar)
    {
      if (!string.IsNullOrEmpty(p1))
      {
        for (int i = 0; i < p1.Length; ++i)
        {
          // Each listed character is prefixed by escapeChar: with escapees '%' and '_' and
          // escapeChar '\\', "5%" becomes "5\\%".
          if (escapees.Contains(p1[i]))
            builder.Append(escapeChar);
          builder.Append(p1[i]);
        }
      }
    }

    /// <summary>
    /// Escape a string for embedding into a SQL literal
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static String SafeSqlLiteral(String value)
    {
      // Quotes are doubled before any other step, and "[" is replaced before "%" so the brackets
      // added around "%" are not escaped again: "50%" becomes "50[%]". A null value throws.
      value = value.Replace("'", "''");
      value = value.Replace("--", "").Replace("[", "[[]").Replace("%", "[%]").Replace("@", String.Empty).Replace(";", String.Empty).Replace(@"\" + Environment.NewLine, String.Empty).Replace(@"\" + Environment.NewLine + Environment.NewLine, String.Empty);

      String[] unwantedWords = { "xp_ ", "update ", "insert ", "select ", "drop ", "alter ", "create ", "rename ", "delete ", "replace ", "begin ", "cast ", "cursor ", "declare ", "end ", "exec ", "fetch ", "sysobjects ", "kill ", "sys ", " AND ", " OR " };
      value = Regex.Replace(value, @"\b(?:" + string.Join(@"|", unwantedWords) + @")\b", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Compiled);

      return value;
    }


    /// <summary>
    /// Insure the Schema files are the full file name
    /// This is as a result of these files being browsed and selected at a point in
    /// time.  When we run a report, it could be in a different directory.
    /// </summary>
    public static bool IsValidFilePath(string statementPath)
    {
      const string validNameRegEx = @"^(?:[a-zA-Z]\:(\\|\/)|file\:\/\/|\\\\|\.(\/|\\))([^\\\/\:\*\?\<\>\\|]+(\\|\/){0,1})+\.xml$";
      Regex regEx = new Regex(validNameRegEx);
      return regEx.IsMatch(statementPath);
    }

    /// <summary>
    /// Build an "IN" parameter reference list using OS Formatting
    /// e.g. 
    /// BuildInFilter(3) => "({0},{1},{2})" 
    /// to be used like such string.format(filter, x, y, z);
    /// 
    /// </summary>
    /// <param name="numberOfItems"></param>
    /// <returns></returns>
    public static string BuildInFilter(int numberOfItems)
    {
      // The capacity assumes four characters per "{n}," entry; wider indexes simply grow the
      // builder.
      StringBuilder builder = new StringBuilder(((numberOfItems) * 4) + 2);
      builder.Append("(");
      for (int count = 0; count < numberOfItems; ++count)
        builder.Append("{")
          .Append(count)
          .Append("},");

      // Drops the trailing comma left by the loop.
      builder.Remove(builder.Length -1, 1);
      builder.Append(")");
      return builder.ToString();
    }

  }
}
