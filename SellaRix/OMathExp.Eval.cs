/*
 * Evaluate reads each parameter's value from the Para elements into vals, gathers "name =
 * expression" equations from every top-level EQ, and keeps those with at least one target whose
 * Calc is "Yes". It re-evaluates them in document order, pass after pass, until no target changes,
 * then writes the results, Calc, Assign and missing PIDs back into the XML. Each right-hand side
 * is lexed item by item into Tok values; letter runs are joined into function names and implicit
 * multiplications are inserted before a recursive-descent parser computes the number. vals,
 * usedNames and sawVariable are set up by Evaluate and read or changed by Var and Nary during each
 * evaluation, so the expression methods need Evaluate to have filled them. Failures are raised as
 * EvalError and end up in ErrLog through Log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SellaRix
{
    /// <summary>
    /// Evaluation of the AdoMath equation trees (the f/EQ codes of the OMathCompXML stylesheets).
    /// </summary>
    public partial class OMathExp
    {
        /// <summary>
        /// Signals an equation that can't be evaluated; Evaluate catches it per equation and logs
        /// its message with the equation's text.
        /// </summary>
        private class EvalError : Exception
        {
            public EvalError(string m) : base(m) { }
        }

        /// <summary>
        /// One equation: every name in Targets receives the single value of Rhs.
        /// </summary>
        private class Equation
        {
            public List<string> Targets = new List<string>();
            /// <summary>
            /// The items right of '=' up to the next relation, as returned by Children.
            /// </summary>
            public List<XmlElement> Rhs;
            public string Text;
            /// <summary>
            /// Set after each evaluation: true when the right side read no parameter through Var,
            /// as in x = 3.
            /// </summary>
            public bool Constant;
        }

        // one lexical item of an expression: an operand (value), an operator, a bracket, a function
        private class Tok
        {
            public char Op;             // '+','-','*','/','^','(',')',',' or 'F' function or 'V' operand
            public double Val;
            public List<double> Args;   // a delimiter with several elements
            public string Name;         // function name
        }

        /// <summary>
        /// Current value of every parameter by name, filled by Evaluate and read by Var; Nary binds
        /// its index here for a while.
        /// </summary>
        private Dictionary<string, double> vals;
        /// <summary>
        /// Names that equations assign or read; Evaluate marks these Assign "Yes".
        /// </summary>
        private HashSet<string> usedNames;
        /// <summary>
        /// Reset before each equation and set by Var, so it tells whether that equation read any
        /// parameter.
        /// </summary>
        private bool sawVariable;

        /// <summary>
        /// Computes every calculated parameter from the equations and the inputs, writes the values
        /// into the Para elements and returns how many equations were evaluated. An equation that
        /// can't be evaluated is reported in ErrLog.
        /// </summary>
        public int Evaluate()
        {
            GetParameters();
            vals = new Dictionary<string, double>();
            usedNames = new HashSet<string>();
            Dictionary<string, XmlElement> paras = new Dictionary<string, XmlElement>();
            // Only the first Para element with a given name counts; later duplicates are skipped.
            foreach (XmlNode n in xmlPars)
            {
                XmlElement e = (XmlElement)n;
                string name = e.GetAttribute("Name");
                if (paras.ContainsKey(name)) continue;
                paras[name] = e;
                vals[name] = ParseVal(e.InnerText);
            }

            List<Equation> eqs = new List<Equation>();
            // Only EQ elements outside any f are roots, so nested slots are not taken as separate
            // equations.
            foreach (XmlNode top in xmlDoc.SelectNodes("//EQ[not(parent::f)]"))
                CollectEquations(Children(top), eqs, "EQ " + Att(top, "EID", "") + " " + Att(top, "Text", ""));

            // equations of names with Calc "No" are skipped: their value is an input
            List<Equation> active = new List<Equation>();
            HashSet<string> targets = new HashSet<string>();
            foreach (Equation q in eqs)
            {
                // An equation is active if any one of its targets has Calc "Yes"; then all its
                // targets are written.
                bool calc = false;
                foreach (string t in q.Targets)
                {
                    targets.Add(t);
                    usedNames.Add(t);
                    XmlElement e;
                    if (!paras.TryGetValue(t, out e))
                        Log("no parameter " + t + " in: " + q.Text);
                    else if (e.GetAttribute("Calc") == "Yes")
                        calc = true;
                }
                if (calc) active.Add(q);
            }

            // passes in document order until nothing changes, so one result feeds another
            Dictionary<Equation, string> errors = new Dictionary<Equation, string>();
            int count = 0;
            // At most active.Count + 1 passes. For example, with b = a + 1 placed before a = 2 and
            // a starting at 0, pass 0 gives b = 1 and a = 2, pass 1 gives b = 3, and pass 2
            // changes nothing and stops. A cycle that never settles stops after the last pass.
            for (int pass = 0; pass <= active.Count; pass++)
            {
                bool changed = false;
                // errors and count are reset each pass, so only the last pass's errors are logged
                // and only its count is returned.
                errors.Clear();
                count = 0;
                foreach (Equation q in active)
                {
                    try
                    {
                        sawVariable = false;
                        double v = EvalSeq(q.Rhs);
                        q.Constant = !sawVariable;
                        foreach (string t in q.Targets)
                        {
                            double old;
                            // double.Equals treats NaN as equal to NaN, so a target that stays NaN
                            // doesn't keep the passes going.
                            if (!vals.TryGetValue(t, out old) || !old.Equals(v)) changed = true;
                            vals[t] = v;
                        }
                        // NaN or an infinity is still stored in vals and counts as an error, but
                        // unlike a thrown error it is written back below.
                        if (double.IsNaN(v) || double.IsInfinity(v))
                            errors[q] = "no finite value: " + q.Text;
                        else
                            count++;
                    }
                    catch (EvalError ex)
                    {
                        errors[q] = ex.Message + " in: " + q.Text;
                    }
                    catch (Exception ex)
                    {
                        errors[q] = ex.GetType().Name + " in: " + q.Text;
                    }
                }
                // No target changed in a whole pass, so the values are final.
                if (!changed) break;
            }
            foreach (string m in errors.Values) Log(m);

            // write back: results, Assign on every name the equations use, inputs get Calc "No"
            foreach (Equation q in active)
            {
                // A failed equation keeps its old XML value; only a "no finite value" result is
                // written, as its NaN or infinity.
                if (errors.ContainsKey(q) && !errors[q].StartsWith("no finite")) continue;
                foreach (string t in q.Targets)
                {
                    XmlElement e;
                    if (!paras.TryGetValue(t, out e)) continue;
                    e.InnerText = vals[t].ToString();
                    // a name = number equation gives the input's first value, then it is an input
                    if (q.Constant) e.SetAttribute("Calc", "No");
                }
            }
            // maxPid is taken over every parameter, used or not, so new PIDs never repeat an
            // existing one.
            int maxPid = 0;
            List<XmlElement> noPid = new List<XmlElement>();
            foreach (XmlElement e in paras.Values)
            {
                int pid;
                // A missing or non-integer PID reads as 0 and marks the parameter as needing one.
                int.TryParse(e.GetAttribute("PID"), out pid);
                if (pid > maxPid) maxPid = pid;
                if (!usedNames.Contains(e.GetAttribute("Name"))) continue;
                e.SetAttribute("Assign", "Yes");
                // A name that equations read but never assign is an input, so its Calc becomes
                // "No".
                if (!targets.Contains(e.GetAttribute("Name"))) e.SetAttribute("Calc", "No");
                if (pid == 0) noPid.Add(e);
            }
            // New PIDs follow Seq order. For example, with a highest PID of 5 and unnumbered
            // parameters with Seq 3 and 1, Seq 1 gets 6 and Seq 3 gets 7.
            noPid.Sort((a, b) => SeqOf(a).CompareTo(SeqOf(b)));
            foreach (XmlElement e in noPid) e.SetAttribute("PID", (++maxPid).ToString());
            // The count of equations that gave a finite value in the last pass.
            return count;
        }

        /// <summary>
        /// A missing or non-integer Seq counts as 0, so such elements sort first.
        /// </summary>
        private static int SeqOf(XmlElement e)
        {
            int s;
            int.TryParse(e.GetAttribute("Seq"), out s);
            return s;
        }

        /// <summary>
        /// Appends a message to ErrLog on a new line, starting from an empty log when it is null.
        /// </summary>
        private void Log(string m)
        {
            if (ErrLog == null) ErrLog = "";
            // A message already contained anywhere in ErrLog, even inside a longer one, is not
            // added again, so repeated passes don't repeat lines.
            if (ErrLog.IndexOf(m, StringComparison.Ordinal) < 0) ErrLog += "\r\n" + m;
        }

        /// <summary>
        /// Returns the f and m_t child elements in order and skips type-20 items that are only a
        /// space, a no-break space or empty; other nodes are ignored.
        /// </summary>
        private static List<XmlElement> Children(XmlNode n)
        {
            List<XmlElement> l = new List<XmlElement>();
            foreach (XmlNode c in n.ChildNodes)
            {
                XmlElement e = c as XmlElement;
                if (e == null) continue;
                if (e.Name == "f" || e.Name == "m_t")
                {
                    string t = e.GetAttribute("RangeText");
                    // m_t always counts as type 20, so blank text runs drop out here too.
                    if (Type(e) == 20 && (t == " " || t == "\u00A0" || t == "")) continue;
                    l.Add(e);
                }
            }
            return l;
        }

        /// <summary>
        /// m_t is always 20; an f without a numeric Type attribute gives 0, which Lex reports as an
        /// unknown construct.
        /// </summary>
        private static int Type(XmlElement f)
        {
            if (f.Name == "m_t") return 20;
            int t;
            int.TryParse(f.GetAttribute("Type"), out t);
            return t;
        }

        /// <summary>
        /// The first EQ child whose FT matches, or null; callers such as EvalEQ turn a null into
        /// "missing argument".
        /// </summary>
        private static XmlElement Slot(XmlElement f, string ft)
        {
            foreach (XmlNode c in f.ChildNodes)
            {
                XmlElement e = c as XmlElement;
                if (e != null && e.Name == "EQ" && e.GetAttribute("FT") == ft) return e;
            }
            return null;
        }

        /// <summary>
        /// All matching EQ children in document order; a null ft takes every EQ child.
        /// </summary>
        private static List<XmlElement> Slots(XmlElement f, string ft)
        {
            List<XmlElement> l = new List<XmlElement>();
            foreach (XmlNode c in f.ChildNodes)
            {
                XmlElement e = c as XmlElement;
                if (e != null && e.Name == "EQ" && (ft == null || e.GetAttribute("FT") == ft)) l.Add(e);
            }
            return l;
        }

        /// <summary>
        /// Only type-20 items whose text is one of =, &lt;, &gt;, ≤, ≥ are relations.
        /// </summary>
        private static bool IsRelation(XmlElement f)
        {
            if (Type(f) != 20) return false;
            string t = f.GetAttribute("RangeText");
            return t == "=" || t == "<" || t == ">" || t == "≤" || t == "≥";
        }

        /// <summary>The parameter name an item stands for, or null (a number, an operator, a construct).</summary>
        private static string NameOf(XmlElement f)
        {
            int t = Type(f);
            string s = f.GetAttribute("RangeText");
            if (t == 1 || t == 17) return s == "" ? null : s;
            if (t != 20 || s == "") return null;
            // A number or an operator is no name: "2" and "+" give null, "x" gives "x".
            if (IsNumber(s) || OpChar(s) != '\0') return null;
            return s;
        }

        /// <summary>
        /// Finds equations in an item list. A list with a relation yields at most one equation; a
        /// list without one is searched through its equation arrays (type 6), matrix cells (type
        /// 11) and a lone type 9 or 10 item.
        /// </summary>
        private void CollectEquations(List<XmlElement> items, List<Equation> eqs, string text)
        {
            int eq = items.FindIndex(IsRelation);
            if (eq >= 0)
            {
                // The first relation decides: if it is an inequality, the list gives no equation
                // at all.
                if (items[eq].GetAttribute("RangeText") != "=") return;
                int end = items.FindIndex(eq + 1, IsRelation);
                // The right side ends at the next relation, so "a = b + 1 = c" gives a = b + 1.
                List<XmlElement> rhs = items.GetRange(eq + 1, (end < 0 ? items.Count : end) - eq - 1);
                // Exactly one item may stand left of '='; "2a = b" or "a + b = c" is logged and
                // skipped.
                string name = eq == 1 ? NameOf(items[0]) : null;
                if (name == null)
                {
                    Log("no parameter name left of '=' in: " + text);
                    return;
                }
                Equation q = new Equation();
                q.Targets.Add(name);
                q.Rhs = rhs;
                q.Text = text;
                eqs.Add(q);
                return;
            }
            foreach (XmlElement f in items)
            {
                int t = Type(f);
                if (t == 6)
                {
                    foreach (XmlElement row in Slots(f, "m_e"))
                        CollectRow(row, eqs, text);
                }
                else if (t == 11)
                {
                    foreach (XmlElement cell in Slots(f, "m_e"))
                        CollectEquations(Children(cell), eqs, text);
                }
                else if ((t == 9 || t == 10) && items.Count == 1)
                {
                    // A type 9 or 10 item is opened only when it is the whole list, so a wrapped
                    // "(a = b)" is found but not one inside a larger expression.
                    XmlElement e = Slot(f, "m_e");
                    if (e != null) CollectEquations(Children(e), eqs, text);
                }
            }
        }

        /// <summary>An equation-array row: its code 31 f gives names (m_e, m_Left) = m_Right.</summary>
        private void CollectRow(XmlElement row, List<Equation> eqs, string text)
        {
            XmlElement r31 = null;
            // If the row has several type-31 items, the last one is used.
            foreach (XmlElement f in Children(row))
                if (Type(f) == 31) r31 = f;
            // A row without one is treated like any item list, so an ordinary "a = b" row still
            // counts.
            if (r31 == null)
            {
                CollectEquations(Children(row), eqs, text);
                return;
            }
            XmlElement right = Slot(r31, "m_Right");
            if (right == null || Children(right).Count == 0) return;
            if (row.GetAttribute("Text") != "=") return;   // the row's last separator
            Equation q = new Equation();
            q.Text = text + " [" + row.GetAttribute("EID") + "]";
            // Names in both m_e and m_Left become targets, so "a, b = 5" sets a and b to 5.
            foreach (string ft in new string[] { "m_e", "m_Left" })
            {
                XmlElement s = Slot(r31, ft);
                if (s == null) continue;
                foreach (XmlElement f in Children(s))
                {
                    string name = NameOf(f);
                    // One item that isn't a name drops the whole row after logging it.
                    if (name == null)
                    {
                        Log("no parameter name left of '=' in: " + q.Text);
                        return;
                    }
                    q.Targets.Add(name);
                }
            }
            if (q.Targets.Count == 0) return;
            q.Rhs = Children(right);
            // The right side is cut at its first relation, as in CollectEquations.
            int end = q.Rhs.FindIndex(IsRelation);
            if (end >= 0) q.Rhs = q.Rhs.GetRange(0, end);
            eqs.Add(q);
        }

        #region expression
        /// <summary>
        /// Evaluates one slot; a missing slot is an error instead of 0.
        /// </summary>
        private double EvalEQ(XmlElement eq)
        {
            if (eq == null) throw new EvalError("missing argument");
            return EvalSeq(Children(eq));
        }

        /// <summary>
        /// Computes one item list: Lex turns each item into tokens, JoinFunctionLetters resolves
        /// letters, then ParseSum parses the whole list.
        /// </summary>
        private double EvalSeq(List<XmlElement> items)
        {
            List<Tok> toks = new List<Tok>();
            foreach (XmlElement f in items) Lex(f, toks);
            // After joining, no 'L' token is left; each letter is a function or an operand.
            toks = JoinFunctionLetters(toks);
            // implicit multiplication between adjacent operands
            List<Tok> l = new List<Tok>();
            for (int i = 0; i < toks.Count; i++)
            {
                if (l.Count > 0)
                {
                    char a = l[l.Count - 1].Op, b = toks[i].Op;
                    // A '*' goes between an operand or ')' and an operand, '(' or function: "2x"
                    // becomes 2*x, "(a)(b)" becomes (a)*(b) and "2sin x" becomes 2*sin x.
                    if ((a == 'V' || a == ')') && (b == 'V' || b == '(' || b == 'F'))
                        l.Add(new Tok { Op = '*' });
                }
                l.Add(toks[i]);
            }
            if (l.Count == 0) throw new EvalError("empty expression");
            int pos = 0;
            double v = ParseSum(l, ref pos);
            // Tokens left after a full sum, such as a stray ')' or ',', are an error, not ignored.
            if (pos < l.Count) throw new EvalError("unexpected '" + Show(l[pos]) + "'");
            return v;
        }

        private static string Show(Tok t)
        {
            return t.Op == 'F' ? t.Name : t.Op == 'V' ? t.Val.ToString() : t.Op.ToString();
        }

        /// <summary>
        /// Only text that starts with a digit or '.' and parses in invariant culture is a number,
        /// so "-3" is not one (the minus is lexed as an operator) and "1,5" is not either.
        /// </summary>
        private static bool IsNumber(string s)
        {
            double d;
            return s.Length > 0 && (char.IsDigit(s[0]) || s[0] == '.')
                && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// Maps the typed variants of each operator to one char: every bracket kind becomes '(' or
        /// ')' and ';' becomes ','. '\0' means not an operator.
        /// </summary>
        private static char OpChar(string s)
        {
            switch (s)
            {
                case "+": return '+';
                case "-": case "\u2212": return '-';
                case "*": case "·": case "×": case "\u22C5": case "\u2219": return '*';
                case "/": case "÷": case "\u2215": return '/';
                case "^": return '^';
                case "(": case "[": case "{": return '(';
                case ")": case "]": case "}": return ')';
                case ",": case ";": return ',';
            }
            return '\0';
        }

        /// <summary>
        /// The names that JoinFunctionLetters and Lex treat as functions; each has a case in Apply.
        /// </summary>
        private static readonly string[] Functions = {
            "sin", "cos", "tan", "tg", "cot", "ctg", "sec", "csc", "asin", "acos", "atan", "arcsin", "arccos",
            "arctan", "arctg", "sinh", "cosh", "tanh", "sh", "ch", "th", "exp", "ln", "log", "lg", "sqrt", "abs",
            "min", "max", "sign", "sgn", "floor", "ceil", "round", "int" };

        /// <summary>Math-italic letters (as BuildXML maps them) back to plain letters, for function names.</summary>
        private static string Plain(string s)
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // ConvertToUtf32 reads a surrogate pair as one code point, and the extra i++ skips
                // its second half.
                int c = char.ConvertToUtf32(s, i);
                if (c > 0xFFFF) i++;
                // Each range of 26 maps by offset, so 119886 + 2 gives 'c' and 119860 + 2 gives
                // 'C'.
                if (c >= 119886 && c < 119886 + 26) c = 'a' + c - 119886;
                else if (c >= 119860 && c < 119860 + 26) c = 'A' + c - 119860;
                else if (c == 0x210E) c = 'h';
                // Spaces, no-break spaces and U+2061 are dropped so they don't break the function
                // name.
                if (c == ' ' || c == 0xA0 || c == 0x2061) continue;
                b.Append(char.ConvertFromUtf32(c));
            }
            return b.ToString();
        }

        private static bool IsFunction(string s)
        {
            return Array.IndexOf(Functions, s) >= 0;
        }

        /// <summary>Plain letters typed one token each ("s","i","n") that spell a function name.</summary>
        private List<Tok> JoinFunctionLetters(List<Tok> toks)
        {
            List<Tok> l = new List<Tok>();
            for (int i = 0; i < toks.Count; i++)
            {
                bool joined = false;
                if (toks[i].Op == 'L')
                {
                    string w = "";
                    // Letters are added while the run lasts; a word counts only when it is a
                    // function and ends the run exactly.
                    for (int j = i; j < toks.Count && toks[j].Op == 'L'; j++)
                    {
                        w += toks[j].Name;
                        // For example, "s","i","n" followed by an operand joins to sin. For
                        // "s","i","n","h", "sin" is passed over because another letter follows,
                        // and sinh is taken.
                        if (w.Length > 1 && IsFunction(w) && (j + 1 == toks.Count || toks[j + 1].Op != 'L'))
                        {
                            l.Add(new Tok { Op = 'F', Name = w });
                            i = j;
                            joined = true;
                            break;
                        }
                    }
                    // Without a match only the first letter becomes an operand, and the loop tries
                    // again from the next letter. So "x","s","i","n" gives x, then sin.
                    if (!joined) l.Add(new Tok { Op = 'V', Val = Var(toks[i].Name) });
                }
                else l.Add(toks[i]);
            }
            return l;
        }

        /// <summary>
        /// Looks a name up in vals and marks it as read.
        /// </summary>
        private double Var(string name)
        {
            double v;
            if (!vals.TryGetValue(name, out v))
            {
                // π is Math.PI only when no parameter named π exists. It doesn't set sawVariable,
                // so x = 2π still counts as a constant equation.
                if (name == "π") return Math.PI;
                throw new EvalError("unknown parameter " + name);
            }
            usedNames.Add(name);
            sawVariable = true;
            return v;
        }

        /// <summary>
        /// Turns one item into tokens. Type 20 text is lexed as a number, operator, function or
        /// name; every other type is computed right away into a single operand, evaluating its
        /// slots recursively.
        /// </summary>
        private void Lex(XmlElement f, List<Tok> toks)
        {
            int t = Type(f);
            string s = f.GetAttribute("RangeText");
            switch (t)
            {
                case 20:
                    {
                        // Blank text adds no token.
                        if (s == " " || s == "\u00A0" || s == "") return;
                        if (IsNumber(s))
                        {
                            toks.Add(new Tok { Op = 'V', Val = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) });
                            return;
                        }
                        char op = OpChar(s);
                        if (op != '\0')
                        {
                            toks.Add(new Tok { Op = op });
                            return;
                        }
                        // Text with a '/' whose parts are all numbers splits into numbers and '/'
                        // tokens: "1/2" gives 1 / 2, and "/2" gives / 2 because the empty part is
                        // skipped. "a/2" doesn't match and falls through.
                        if (s.IndexOf('/') > 0 || s[0] == '/')
                        {
                            // the compiler keeps "/" with the digits around it ("1/2", "/2")
                            string[] parts = s.Split('/');
                            bool digits = true;
                            foreach (string p in parts) if (p != "" && !IsNumber(p)) digits = false;
                            if (digits)
                            {
                                for (int i = 0; i < parts.Length; i++)
                                {
                                    if (i > 0) toks.Add(new Tok { Op = '/' });
                                    if (parts[i] != "") Lex20(parts[i], toks);
                                }
                                return;
                            }
                        }
                        if (IsFunction(s))
                        {
                            toks.Add(new Tok { Op = 'F', Name = s });
                            return;
                        }
                        // Only a single ASCII letter becomes 'L'; Greek letters and longer names
                        // go straight to Var.
                        if (s.Length == 1 && s[0] < 128 && char.IsLetter(s[0]))
                        {
                            // a plain letter: a parameter, or part of a function name ("s","i","n")
                            toks.Add(new Tok { Op = 'L', Name = s });
                            return;
                        }
                        toks.Add(new Tok { Op = 'V', Val = Var(s) });
                        return;
                    }
                case 1:
                case 17:
                    toks.Add(new Tok { Op = 'V', Val = Var(s) });
                    return;
                case 18:
                    // The named base is raised to the m_sup value.
                    toks.Add(new Tok { Op = 'V', Val = Math.Pow(Var(s), EvalEQ(Slot(f, "m_sup"))) });
                    return;
                case 2:
                    // m_num divided by m_den; a zero denominator gives an infinity or NaN, not an
                    // exception.
                    toks.Add(new Tok { Op = 'V', Val = EvalEQ(Slot(f, "m_num")) / EvalEQ(Slot(f, "m_den")) });
                    return;
                case 3:
                    // m_e raised to m_sup.
                    toks.Add(new Tok { Op = 'V', Val = Math.Pow(EvalEQ(Slot(f, "m_e")), EvalEQ(Slot(f, "m_sup"))) });
                    return;
                case 4:
                    {
                        double e = EvalEQ(Slot(f, "m_e"));
                        XmlElement deg = Slot(f, "m_deg");
                        double v;
                        // No degree, or an empty one, means a square root.
                        if (deg == null || Children(deg).Count == 0) v = Math.Sqrt(e);
                        else
                        {
                            double n = EvalEQ(deg);
                            // An odd whole degree of a negative radicand gives a negative real
                            // root: e = -8, n = 3 gives -(8^(1/3)) = -2. Otherwise Math.Pow gives
                            // NaN for a negative e.
                            if (e < 0 && Math.Abs(n % 2) == 1) v = -Math.Pow(-e, 1 / n);
                            else v = Math.Pow(e, 1 / n);
                        }
                        toks.Add(new Tok { Op = 'V', Val = v });
                        return;
                    }
                case 5:
                    {
                        List<double> args = new List<double>();
                        foreach (XmlElement e in Slots(f, "m_e")) args.Add(EvalEQ(e));
                        // Every m_e of the delimiter is evaluated, but the value is the first one.
                        if (args.Count == 0) throw new EvalError("empty delimiter");
                        double v = args[0];
                        // Only |…| and ‖…‖ (abs), ⌊…⌋ (floor) and ⌈…⌉ (ceiling) change the value;
                        // other brackets leave it.
                        if (s == "||" || s == "‖‖") v = Math.Abs(v);
                        else if (s == "⌊⌋") v = Math.Floor(v);
                        else if (s == "⌈⌉") v = Math.Ceiling(v);
                        // With several elements, Args keeps them all so that a function before the
                        // delimiter can take them as its argument list.
                        toks.Add(new Tok { Op = 'V', Val = v, Args = args.Count > 1 ? args : null });
                        return;
                    }
                case 7:
                    toks.Add(new Tok { Op = 'V', Val = Nary(f, s) });
                    return;
                case 8:
                    {
                        string name = Plain(s);
                        XmlElement e = Slot(f, "m_e");
                        List<XmlElement> c = e == null ? new List<XmlElement>() : Children(e);
                        List<double> args = new List<double>();
                        // A single delimiter with several elements gives the argument list, as in
                        // max(1, 2, 3); otherwise the whole m_e is one argument.
                        if (c.Count == 1 && Type(c[0]) == 5 && Slots(c[0], "m_e").Count > 1)
                            foreach (XmlElement a in Slots(c[0], "m_e")) args.Add(EvalEQ(a));
                        else
                            args.Add(EvalEQ(e));
                        // log₂ x: the subscript is the base; sin² x: the power applies to the result
                        XmlElement sub = Slot(f, "m_sub"), sup = Slot(f, "m_sup");
                        // The subscript goes first, so log₂ 8 gives args [2, 8] and Apply returns
                        // 3.
                        if (sub != null) args.Insert(0, EvalEQ(sub));
                        double v = Apply(name, args);
                        // sin² x is (sin x)², not sin(x²).
                        toks.Add(new Tok { Op = 'V', Val = sup == null ? v : Math.Pow(v, EvalEQ(sup)) });
                        return;
                    }
                case 9:
                case 10:
                    // Types 9 and 10 stand for the value of their m_e.
                    toks.Add(new Tok { Op = 'V', Val = EvalEQ(Slot(f, "m_e")) });
                    return;
                case 11:
                    {
                        List<XmlElement> cells = Slots(f, "m_e");
                        // Only a matrix of exactly one cell is a number.
                        if (cells.Count != 1) throw new EvalError("matrix is no number");
                        toks.Add(new Tok { Op = 'V', Val = EvalEQ(cells[0]) });
                        return;
                    }
                case 6:
                    throw new EvalError("equation array inside an expression");
                case 99:
                    throw new EvalError("unknown construct " + s);
                default:
                    throw new EvalError("unknown construct Type " + f.GetAttribute("Type") + " " + s);
            }
        }

        /// <summary>
        /// Parses one digit part of a split "/" text; IsNumber has already checked it in invariant
        /// culture.
        /// </summary>
        private void Lex20(string s, List<Tok> toks)
        {
            toks.Add(new Tok { Op = 'V', Val = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) });
        }

        /// <summary>Sum or product over m_sub "i=1" to m_sup of m_e; integrals are not evaluated.</summary>
        private double Nary(XmlElement f, string chr)
        {
            // Only ∑ and ∏ are computed; any other n-ary, or one with empty text (shown as ∫), is
            // an error.
            bool sum = chr == "∑";
            if (!sum && chr != "∏")
                throw new EvalError("n-ary " + (chr == "" ? "∫" : chr) + " not evaluated");
            // A missing m_sub is replaced by an empty EQ, which then fails the lower-limit check
            // below.
            List<XmlElement> sub = Children(Slot(f, "m_sub") ?? f.OwnerDocument.CreateElement("EQ"));
            int eq = sub.FindIndex(IsRelation);
            // The lower limit must be exactly one name, '=' and an expression, as in i = 1.
            string name = eq == 1 ? NameOf(sub[0]) : null;
            if (name == null) throw new EvalError("n-ary needs a lower limit like i=1");
            double lo = EvalSeq(sub.GetRange(eq + 1, sub.Count - eq - 1));
            double hi = EvalEQ(Slot(f, "m_sup"));
            // More than a million steps is refused before the loop starts.
            if (hi - lo > 1e6) throw new EvalError("n-ary range too large");
            double old;
            // The index may share a name with a parameter; the old value is saved and put back
            // after the loop.
            bool had = vals.TryGetValue(name, out old);
            bool used = usedNames.Contains(name);
            double acc = sum ? 0 : 1;
            try
            {
                // The index steps by 1 from lo while it stays within hi + 1e-9. So lo = 1, hi = 3
                // gives k = 1, 2, 3, and hi < lo gives 0 for a sum and 1 for a product.
                for (double k = lo; k <= hi + 1e-9; k++)
                {
                    vals[name] = k;
                    double v = EvalEQ(Slot(f, "m_e"));
                    acc = sum ? acc + v : acc * v;
                }
            }
            finally
            {
                // This runs even when the body throws, so vals and usedNames never keep the index.
                if (had) vals[name] = old; else vals.Remove(name);
                if (!used) usedNames.Remove(name);   // the bound index is no parameter
            }
            return acc;
        }

        /// <summary>
        /// Computes a function from its argument list; x is the first argument.
        /// </summary>
        private static double Apply(string name, List<double> a)
        {
            double x = a[0];
            switch (name)
            {
                case "sin": return Math.Sin(x);
                case "cos": return Math.Cos(x);
                case "tan": case "tg": return Math.Tan(x);
                case "cot": case "ctg": return 1 / Math.Tan(x);
                case "sec": return 1 / Math.Cos(x);
                case "csc": return 1 / Math.Sin(x);
                case "asin": case "arcsin": return Math.Asin(x);
                case "acos": case "arccos": return Math.Acos(x);
                case "atan": case "arctan": case "arctg":
                    // With two arguments, atan(y, x) uses Math.Atan2(a[0], a[1]).
                    return a.Count > 1 ? Math.Atan2(a[0], a[1]) : Math.Atan(x);
                case "sinh": case "sh": return Math.Sinh(x);
                case "cosh": case "ch": return Math.Cosh(x);
                case "tanh": case "th": return Math.Tanh(x);
                case "exp": return Math.Exp(x);
                case "ln": return Math.Log(x);
                // With two arguments the first is the base: log(2, 8) = 3, matching the subscript
                // order from Lex.
                case "log": case "lg": return a.Count > 1 ? Math.Log(a[1], a[0]) : Math.Log10(x);
                case "sqrt": return Math.Sqrt(x);
                case "abs": return Math.Abs(x);
                case "sign": case "sgn": return Math.Sign(x);
                case "floor": case "int": return Math.Floor(x);
                case "ceil": return Math.Ceiling(x);
                case "round": return Math.Round(x);
                // min and max go over every argument; starting from x doesn't change the result.
                case "min": { double m = x; foreach (double v in a) m = Math.Min(m, v); return m; }
                case "max": { double m = x; foreach (double v in a) m = Math.Max(m, v); return m; }
            }
            throw new EvalError("unknown function " + name);
        }

        // sum := product (('+'|'-') product)*
        private double ParseSum(List<Tok> l, ref int pos)
        {
            double v = ParseProduct(l, ref pos);
            while (pos < l.Count && (l[pos].Op == '+' || l[pos].Op == '-'))
            {
                char op = l[pos++].Op;
                double r = ParseProduct(l, ref pos);
                // The loop makes + and - left-associative: 5 - 2 - 1 = 2.
                v = op == '+' ? v + r : v - r;
            }
            return v;
        }

        // product := unary (('*'|'/') unary)*
        private double ParseProduct(List<Tok> l, ref int pos)
        {
            double v = ParseUnary(l, ref pos);
            while (pos < l.Count && (l[pos].Op == '*' || l[pos].Op == '/'))
            {
                char op = l[pos++].Op;
                double r = ParseUnary(l, ref pos);
                v = op == '*' ? v * r : v / r;
            }
            return v;
        }

        // unary := ('-'|'+') unary | power
        private double ParseUnary(List<Tok> l, ref int pos)
        {
            // A leading sign binds looser than '^', so -2^2 gives -(2^2) = -4.
            if (pos < l.Count && l[pos].Op == '-') { pos++; return -ParseUnary(l, ref pos); }
            if (pos < l.Count && l[pos].Op == '+') { pos++; return ParseUnary(l, ref pos); }
            return ParsePower(l, ref pos);
        }

        // power := primary ('^' unary)?
        private double ParsePower(List<Tok> l, ref int pos)
        {
            // The exponent is parsed as a unary, so 2^3^2 = 2^(3^2) = 512 and 2^-1 = 0.5.
            double v = ParsePrimary(l, ref pos);
            if (pos < l.Count && l[pos].Op == '^')
            {
                pos++;
                v = Math.Pow(v, ParseUnary(l, ref pos));
            }
            return v;
        }

        private double ParsePrimary(List<Tok> l, ref int pos)
        {
            // An operator at the end, as in "a +", finds no operand and fails here.
            if (pos >= l.Count) throw new EvalError("operand missing at the end");
            Tok t = l[pos++];
            switch (t.Op)
            {
                case 'V':
                    return t.Val;
                case '(':
                    {
                        double v = ParseSum(l, ref pos);
                        if (pos >= l.Count || l[pos].Op != ')') throw new EvalError("')' missing");
                        pos++;
                        return v;
                    }
                case 'F':
                    {
                        if (pos >= l.Count) throw new EvalError("argument of " + t.Name + " missing");
                        List<double> args = new List<double>();
                        // A delimiter operand that holds several values, set in Lex case 5,
                        // becomes the argument list as it is.
                        if (l[pos].Op == 'V' && l[pos].Args != null)
                        {
                            args = l[pos].Args;
                            pos++;
                        }
                        else if (l[pos].Op == '(')
                        {
                            // name(a, b, ...)
                            pos++;
                            // Arguments inside the parentheses are split at ',' or ';', so "max(a;
                            // b)" has two arguments.
                            args.Add(ParseSum(l, ref pos));
                            while (pos < l.Count && l[pos].Op == ',')
                            {
                                pos++;
                                args.Add(ParseSum(l, ref pos));
                            }
                            if (pos >= l.Count || l[pos].Op != ')') throw new EvalError("')' missing");
                            pos++;
                        }
                        else args.Add(ParsePower(l, ref pos));
                        return Apply(t.Name, args);
                    }
            }
            // A ')' or ',' where an operand should stand ends up here.
            throw new EvalError("unexpected '" + Show(t) + "'");
        }
        #endregion
    }
}
