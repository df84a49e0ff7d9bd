// Stand-in for DevExpress.Data.Filtering: CriteriaOperator.Parse reads a filter text into an
// operator that is evaluated against each row of a list (the grid's row filter). It reads
// [Field] LIKE 'pattern' (% any run of characters, _ any one), [Field] = 'text' or number,
// AND, OR and parentheses; a quote inside text is doubled (''). Text compares ignore case.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        internal CriteriaOperator()
        {
        }

        // Returns null for an empty text (no filter).
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            // The parameters are ignored and a ? placeholder is not read (it throws here), unlike
            // DevExpress, which fills each ? with the next parameter.
            return new Parser(criteria).ParseAll();
        }

        // True when the row passes the filter.
        internal abstract bool Fit(object row);

        private static string FieldText(object row, string field)
        {
            return Convert.ToString(DataFields.GetValue(row, field), CultureInfo.InvariantCulture) ?? string.Empty;
        }

        private sealed class Group : CriteriaOperator
        {
            private readonly bool isAnd;
            private readonly CriteriaOperator left;
            private readonly CriteriaOperator right;

            public Group(bool isAnd, CriteriaOperator left, CriteriaOperator right)
            {
                this.isAnd = isAnd;
                this.left = left;
                this.right = right;
            }

            internal override bool Fit(object row)
            {
                return isAnd ? left.Fit(row) && right.Fit(row) : left.Fit(row) || right.Fit(row);
            }
        }

        private sealed class Like : CriteriaOperator
        {
            private readonly string field;
            private readonly Regex pattern;

            public Like(string field, string pattern)
            {
                this.field = field;
                string regex = Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".");
                this.pattern = new Regex("^" + regex + "$",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }

            internal override bool Fit(object row)
            {
                return pattern.IsMatch(FieldText(row, field));
            }
        }

        private sealed class Equal : CriteriaOperator
        {
            private readonly string field;
            private readonly string value;

            public Equal(string field, string value)
            {
                this.field = field;
                this.value = value;
            }

            internal override bool Fit(object row)
            {
                // Values are compared as invariant text here, so the same number written in
                // another form does not match, whereas DevExpress compares the typed values.
                return string.Equals(FieldText(row, field), value, StringComparison.OrdinalIgnoreCase);
            }
        }

        // Tokens: 'f' [field], 'v' text or number, 'w' word (upper case), '(' ')' '='.
        private sealed class Parser
        {
            private readonly string text;
            private readonly List<KeyValuePair<char, string>> tokens = new List<KeyValuePair<char, string>>();
            private int next;

            public Parser(string text)
            {
                this.text = text ?? string.Empty;
                Tokenize();
            }

            public CriteriaOperator ParseAll()
            {
                if (tokens.Count == 0)
                    return null;
                CriteriaOperator result = ParseOr();
                if (next != tokens.Count)
                    throw Error();
                return result;
            }

            private CriteriaOperator ParseOr()
            {
                CriteriaOperator left = ParseAnd();
                while (Accept('w', "OR"))
                    left = new Group(false, left, ParseAnd());
                return left;
            }

            private CriteriaOperator ParseAnd()
            {
                CriteriaOperator left = ParseTerm();
                while (Accept('w', "AND"))
                    left = new Group(true, left, ParseTerm());
                return left;
            }

            /// <summary>
            /// Only [field] = value and [field] LIKE value are read here, always with a bracketed
            /// field; DevExpress also reads NOT, other comparisons, functions and unbracketed field
            /// names, all of which throw in this stub.
            /// </summary>
            private CriteriaOperator ParseTerm()
            {
                if (Accept('(', null))
                {
                    CriteriaOperator inner = ParseOr();
                    Expect(')');
                    return inner;
                }
                string field = Expect('f');
                if (Accept('w', "LIKE"))
                    return new Like(field, Expect('v'));
                Expect('=');
                return new Equal(field, Expect('v'));
            }

            private bool Accept(char kind, string word)
            {
                if (next < tokens.Count && tokens[next].Key == kind && (word == null || tokens[next].Value == word))
                {
                    next++;
                    return true;
                }
                return false;
            }

            private string Expect(char kind)
            {
                if (next >= tokens.Count || tokens[next].Key != kind)
                    throw Error();
                return tokens[next++].Value;
            }

            private void Tokenize()
            {
                int i = 0;
                while (i < text.Length)
                {
                    char c = text[i];
                    if (char.IsWhiteSpace(c))
                    {
                        i++;
                    }
                    else if (c == '[')
                    {
                        int end = text.IndexOf(']', i);
                        if (end < 0)
                            throw Error();
                        Add('f', text.Substring(i + 1, end - i - 1));
                        i = end + 1;
                    }
                    else if (c == '\'')
                    {
                        StringBuilder value = new StringBuilder();
                        for (i++; ; i++)
                        {
                            if (i >= text.Length)
                                throw Error();
                            if (text[i] == '\'')
                            {
                                if (i + 1 < text.Length && text[i + 1] == '\'')
                                    i++;
                                else
                                    break;
                            }
                            value.Append(text[i]);
                        }
                        Add('v', value.ToString());
                        i++;
                    }
                    else if (c == '(' || c == ')' || c == '=')
                    {
                        Add(c, c.ToString());
                        i++;
                    }
                    else if (char.IsLetterOrDigit(c) || c == '-')
                    {
                        int start = i;
                        for (i++; i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '.'); i++)
                        {
                        }
                        string word = text.Substring(start, i - start);
                        if (char.IsLetter(c))
                            Add('w', word.ToUpperInvariant());
                        else
                            Add('v', word);
                    }
                    else
                    {
                        throw Error();
                    }
                }
            }

            private void Add(char kind, string value)
            {
                tokens.Add(new KeyValuePair<char, string>(kind, value));
            }

            private FormatException Error()
            {
                // A text that cannot be read gives a FormatException here, where DevExpress throws
                // its CriteriaParserException.
                return new FormatException("Cannot read the filter: " + text);
            }
        }
    }
}

namespace DevExpress.Data
{
    // Reads and writes a named field (property) of a list row.
    internal static class DataFields
    {
        public static object GetValue(object row, string field)
        {
            PropertyDescriptor property = Find(row, field);
            return property == null ? null : property.GetValue(row);
        }

        public static void SetValue(object row, string field, object value)
        {
            PropertyDescriptor property = Find(row, field);
            if (property != null)
                property.SetValue(row, value);
        }

        private static PropertyDescriptor Find(object row, string field)
        {
            return row == null || field == null ? null : TypeDescriptor.GetProperties(row).Find(field, true);
        }
    }
}
