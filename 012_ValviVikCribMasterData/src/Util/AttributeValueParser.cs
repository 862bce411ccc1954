/*
 * Classifies a text attribute value as an integer, a decimal, a fraction (simple like 3/4 or mixed
 * like 1 3/4 and 1-3/4) or a plain string, and turns the result into a decimal. ParseValue runs a
 * state machine over the characters. It copies the numeric text into _strValue, splits fractions
 * into whole-number, numerator and denominator strings, gathers trailing non-numeric text as a
 * suffix, and records the type in _nGuessType. GetDecimalEquivalent reads only those fields, so it
 * must be called after ParseValue on the same instance.
 */
namespace ValviVik.CribMaster.Data.Util
{
    public class AttributeValueParser
    {
        /// <summary>
        /// States of the parser in ParseValue; idle is only the value before any parse, and end is
        /// reached only when the text is judged a plain string, which stops the loop.
        /// </summary>
        private enum ParseState
        {
            idle,
            start,
            sign,
            number,
            possiblefraction,
            possibledecimal,
            indenominator,
            indecimal,
            suffix,
            possiblelargefraction,
            end
        };
        /// <summary>
        /// Classification result, one of the AttributeValueDataType constants; GetDecimalEquivalent
        /// switches on it.
        /// </summary>
        public int _nGuessType = 0;
        /// <summary>
        /// Numeric text gathered so far (sign, digits, point, separator, slash), or the whole input
        /// once it is judged a string; suffix characters are kept out of it.
        /// </summary>
        public string _strValue = null;
        /// <summary>
        /// Text that follows a complete number, such as the units in 2.5mm; every character after
        /// the first one that ends the number lands here.
        /// </summary>
        string _strSuffix = null;
        /// <summary>
        /// Fraction parts: for 1 3/4 the whole number is 1, the numerator 3 and the denominator 4;
        /// for 3/4 the whole number stays empty.
        /// </summary>
        string _strNumerator = null;
        string _strDenominator = null;
        string _strWholeNumber = null;
        ParseState _nState = ParseState.idle;
        public AttributeValueParser()
        {
            _nState = ParseState.idle;
        }

        /// <summary>
        /// Converts the last parse result; TryParse failures leave 0, so digit runs too long for an
        /// int give 0 rather than an error.
        /// </summary>
        public decimal? GetDecimalEquivalent()
        {
            switch (_nGuessType)
            {
                case AttributeValueDataType.NOVALUE: return null;
                case AttributeValueDataType.INTVALUE: { int i = 0; int.TryParse(_strValue, out i); return i; }
                case AttributeValueDataType.DECIMALVALUE: { decimal d = 0; decimal.TryParse(_strValue, out d); return d; }
                case AttributeValueDataType.FRACTIONALVALUE:
                    {
                        // For 1 3/4 this gives 1 + 3/4 = 1.75; an empty whole-number string fails
                        // TryParse and leaves 0, so 3/4 gives 0.75.
                        int wholenumber = 0;
                        int.TryParse(_strWholeNumber, out wholenumber);
                        int numerator = 0;
                        int.TryParse(_strNumerator, out numerator);
                        int denominator = 0;
                        int.TryParse(_strDenominator, out denominator);
                        if (denominator != 0)
                        {
                            // Casting the numerator to decimal avoids integer division, which
                            // would give 0 for 3/4.
                            return wholenumber + ((decimal)numerator / denominator);
                        }
                        else
                        {
                            // A zero denominator yields zero built with a scale of 1, so it equals
                            // 0 but formats as 0.0.
                            decimal d = new decimal((int)0, (int)0, (int)0, (bool)false, (byte)1);
                            return d;
                        }
                    }
                default: return null;
            }
        }

        /// <summary>
        /// pszValue must not be null, as its Length is read. Each character either extends
        /// _strValue, moves a fraction part into its own field, starts the suffix or ends the
        /// parse; there is no lookahead.
        /// </summary>
        public void ParseValue(string pszValue)
        {
            // Resets the number parts so text from an earlier parse does not carry into this one.
            _nState = ParseState.start;
            _strValue = string.Empty;
            _strNumerator = string.Empty;
            _strDenominator = string.Empty;
            _strWholeNumber = string.Empty;
            string s = pszValue;

            for (int c = 0; c < s.Length; c++)
            {
                char ch = s[c];
                switch (_nState)
                {
                    // First character: a sign, a leading point (as in .5) or a digit starts a
                    // number; anything else makes the whole input a string.
                    case ParseState.start:
                        if (ch == '-' || ch == '+')
                        {
                            _nState = ParseState.sign;
                            _strValue = _strValue + ch.ToString();
                        }
                        else if (ch == '.')
                        {
                            _strValue = _strValue + ch.ToString();
                            _nState = ParseState.possibledecimal;
                        }
                        else if (char.IsDigit(ch))
                        {
                            _nState = ParseState.number;
                            _strValue = _strValue + ch.ToString();
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.NOVALUE; // can't tell, so must be a string
                            _strValue = pszValue;
                            _nState = ParseState.end;
                        }
                        break;
                    case ParseState.sign:
                        if (char.IsDigit(ch))
                        {
                            _nState = ParseState.number;
                            _strValue = _strValue + ch.ToString();
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.NOVALUE; // can't tell, so must be a string
                            _strValue = pszValue;
                            _nState = ParseState.end;
                        }
                        break;
                    // Inside the integer part. A space or hyphen may separate a whole number from
                    // a fraction, a slash starts a simple fraction, and a point starts decimals.
                    // Any other character ends an integer and begins the suffix.
                    case ParseState.number:
                        if (char.IsDigit(ch))
                            _strValue = _strValue + ch.ToString();
                        else if (ch == ' ' || ch == '-')
                        {
                            // Saves the whole-number digits before the separator is appended,
                            // since _strValue now carries the separator too.
                            _strWholeNumber = _strValue;
                            _strValue = _strValue + ch.ToString();
                            _nState = ParseState.possiblelargefraction;
                        }
                        else if (ch == '/')
                        {
                            // The digits so far become the numerator of a simple fraction such as
                            // 3/4.
                            _strNumerator = _strValue;
                            _strValue = _strValue + ch.ToString();
                            _nState = ParseState.possiblefraction;
                        }
                        else if (ch == '.')
                        {
                            _strValue = _strValue + ch.ToString();
                            _nState = ParseState.possibledecimal;
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.INTVALUE;
                            _nState = ParseState.suffix;
                            _strSuffix = _strSuffix + ch.ToString();
                        }
                        break;
                    // After the separator, digits form the numerator of a mixed fraction and a
                    // slash moves on to the denominator. A non-digit before any numerator digit
                    // means the separator only preceded a suffix, as in 12 in, giving an integer.
                    // A non-digit after numerator digits, as in 1 3x, makes the input a string.
                    case ParseState.possiblelargefraction:
                        if (char.IsDigit(ch))
                        {
                            _strValue = _strValue + ch.ToString();
                            _strNumerator = _strNumerator + ch.ToString();
                        }
                        else if (ch == '/')
                        {
                            _strValue = _strValue + ch.ToString();
                            _nState = ParseState.possiblefraction;
                        }
                        else if(string.IsNullOrEmpty(_strNumerator))
                        {
                            _nGuessType = AttributeValueDataType.INTVALUE;
                            _strSuffix = _strSuffix + ch.ToString();
                            _nState = ParseState.suffix;
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.NOVALUE;
                            _strValue = pszValue;
                            _nState = ParseState.end;
                        }
                        break;
                    // A slash must be followed by a digit, so 3/x is a string.
                    case ParseState.possiblefraction:
                        if (char.IsDigit(ch))
                        {
                            _strValue = _strValue + ch.ToString();
                            _strDenominator = _strDenominator + ch.ToString();
                            _nState = ParseState.indenominator;
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.NOVALUE;
                            _strValue = pszValue;
                            _nState = ParseState.end;
                        }
                        break;
                    case ParseState.possibledecimal:
                        if (char.IsDigit(ch))
                        {
                            _strValue = _strValue + ch.ToString();
                            _nState = ParseState.indecimal;
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.NOVALUE;
                            _strValue = pszValue;
                            _nState = ParseState.end;
                        }
                        break;
                    // A second slash, as in 1/2/3, makes the input a string; any other non-digit
                    // completes the fraction and starts the suffix.
                    case ParseState.indenominator:
                        if (char.IsDigit(ch))
                        {
                            _strDenominator = _strDenominator + ch.ToString();
                            _strValue = _strValue + ch.ToString();
                        }
                        else if (ch == '/')
                        {
                            _nGuessType = AttributeValueDataType.NOVALUE;
                            _strValue = pszValue;
                            _nState = ParseState.end;
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.FRACTIONALVALUE;
                            _strSuffix = _strSuffix + ch.ToString();
                            _nState = ParseState.suffix;
                        }
                        break;
                    // Decimals end at the first non-digit, which starts the suffix, as in 2.5mm
                    // with suffix mm.
                    case ParseState.indecimal:
                        if (char.IsDigit(ch))
                        {
                            _strValue = _strValue + ch.ToString();
                        }
                        else
                        {
                            _nGuessType = AttributeValueDataType.DECIMALVALUE;
                            _strSuffix = _strSuffix + ch.ToString();
                            _nState = ParseState.suffix;
                        }
                        break;
                    // Once in the suffix, every remaining character is appended whatever it is.
                    case ParseState.suffix:
                        _strSuffix = _strSuffix + ch.ToString();
                        break;
                    case ParseState.end: break;
                }
                // Stops scanning once the input is judged a string, since _strValue already holds
                // the full input.
                if (_nState == ParseState.end) 
                    break;
            }
            // Input that ended mid-number is classified by the state it stopped in, and a lone
            // sign counts as a string; the suffix state needs nothing here because its type was
            // set on entering it.
            if (_nState != ParseState.end) // if done, then all fields are already set
            {
                switch (_nState)
                {
                    case ParseState.sign: _nGuessType = AttributeValueDataType.NOVALUE; break;
                    case ParseState.number: _nGuessType = AttributeValueDataType.INTVALUE; break;
                    case ParseState.possiblefraction: _nGuessType = AttributeValueDataType.NOVALUE; break;
                    // A trailing separator with no numerator, as in 12 followed by a space, gives
                    // an integer and trims _strValue back to the saved digits; 1 3 with no slash
                    // is a string.
                    case ParseState.possiblelargefraction: if (string.IsNullOrEmpty(_strNumerator)) { _nGuessType = AttributeValueDataType.INTVALUE; _strValue = _strWholeNumber; } else _nGuessType = AttributeValueDataType.NOVALUE; break;
                    case ParseState.possibledecimal: _nGuessType = AttributeValueDataType.DECIMALVALUE; break;
                    // Ending inside the denominator completes a fraction such as 3/4.
                    case ParseState.indenominator: _nGuessType = AttributeValueDataType.FRACTIONALVALUE; break;
                    case ParseState.indecimal: _nGuessType = AttributeValueDataType.DECIMALVALUE; break;
                    default: break;
                }
            }
        }
    }
}
