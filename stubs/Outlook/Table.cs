// Stand-in for the Outlook host's object model: tables over a folder's items, the Jet and DASL
// restrictions the add-in builds, and AdvancedSearch with its saved search folders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public class Table
    {
        readonly OlItemType _FolderType;
        List<OutlookItem> _Rows;
        int _Position;

        public Columns Columns { get; private set; }

        internal Table(OlItemType folderType, IEnumerable<OutlookItem> rows)
        {
            _FolderType = folderType;
            _Rows = rows.ToList();
            // Outlook's default columns: every folder's five, then those of calendar and contact folders.
            var names = new List<string> { "EntryID", "Subject", "CreationTime", "LastModificationTime", "MessageClass" };
            if (folderType == OlItemType.olAppointmentItem) names.AddRange(new[] { "Start", "End", "IsRecurring" });
            if (folderType == OlItemType.olContactItem) names.AddRange(new[] { "FirstName", "LastName", "CompanyName" });
            Columns = new Columns(names);
        }

        /// <summary>Orders the rows by one property; Descending true gives the largest first.</summary>
        public void Sort(string SortProperty, object Descending = null)
        {
            string name = Filter.PropertyName(SortProperty.Trim());
            bool descending = Descending != null && Convert.ToBoolean(Descending);
            Func<OutlookItem, object> key = item => Filter.Value(item, name);
            _Rows = (descending ? _Rows.OrderByDescending(key, Comparer<object>.Default) : _Rows.OrderBy(key, Comparer<object>.Default)).ToList();
        }

        /// <summary>A new table, with these columns and this order, of the rows the Jet or DASL filter keeps.</summary>
        public Table Restrict(string Filter)
        {
            Func<OutlookItem, bool> keep = Outlook.Filter.Parse(Filter);
            var table = new Table(_FolderType, _Rows.Where(keep));
            table.Columns = new Columns(Columns.Names.ToList());
            return table;
        }

        public int GetRowCount() { return _Rows.Count; }

        /// <summary>Up to MaxRows rows from the current one, as a zero-based rows x columns array.</summary>
        public object GetArray(int MaxRows)
        {
            List<OutlookItem> rows = _Rows.Skip(_Position).Take(MaxRows).ToList();
            _Position += rows.Count;
            var array = new object[rows.Count, Columns.Count];
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < Columns.Count; c++)
                    array[r, c] = Cell(rows[r], Columns.Names[c]);
            return array;
        }

        /// <summary>As Outlook's table gives it: enums as numbers, no value for unset dates, text cut at 255 characters.</summary>
        static object Cell(OutlookItem item, string column)
        {
            object value = Filter.Value(item, column);
            if (value is Enum) return Convert.ToInt32(value);
            if (value is string text && text.Length > 255) return text.Substring(0, 255);
            return value;
        }
    }

    public class Columns : IEnumerable
    {
        internal readonly List<string> Names;
        internal Columns(List<string> names) { Names = names; }
        public int Count { get { return Names.Count; } }

        /// <summary>Appends a column, even one the table already has.</summary>
        public Column Add(string Name)
        {
            Names.Add(Filter.PropertyName(Name));
            return new Column(Name);
        }

        public IEnumerator GetEnumerator() { return Names.Select(n => new Column(n)).GetEnumerator(); }
    }

    public class Column
    {
        internal Column(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>A search run over folders with a DASL filter (AdvancedSearch); saved, it is a search folder's criteria.</summary>
    public class Search
    {
        public string Scope { get; set; }
        public string Filter { get; set; }
        public bool SearchSubFolders { get; set; }
        public string Tag { get; set; }

        Application _App;
        List<object> _Results = new List<object>();

        public Results Results { get { return new Results(_Results); } }

        internal void Attach(Application app) { _App = app; }

        internal void Run() { _Results = Find().Cast<object>().ToList(); }

        internal IEnumerable<OutlookItem> Find()
        {
            Func<OutlookItem, bool> keep = Outlook.Filter.Parse(Filter);
            return _App.ScopeFolders(Scope, SearchSubFolders).Where(f => f.SavedSearch == null).SelectMany(f => f.ItemList).Where(keep).ToList();
        }

        /// <summary>Saves the search as a search folder of the default store.</summary>
        public MAPIFolder Save(string Name)
        {
            Folders searchFolders = _App.Session.DefaultStore.GetSearchFolders();
            if (searchFolders.List.Any(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)))
                throw new COMException("A search folder named " + Name + " already exists");
            var folder = new Folder { Name = Name, SavedSearch = new Search { Scope = Scope, Filter = Filter, SearchSubFolders = SearchSubFolders, Tag = Tag } };
            searchFolders.List.Add(folder);
            folder.Attach(_App.Session.DefaultStore, searchFolders.Parent);
            return folder;
        }
    }

    public class Results : OutlookCollection<object>
    {
        internal Results(List<object> list) : base(list) { }
    }

    /// <summary>
    /// The restrictions the add-in builds: Jet ("[ReceivedTime] &lt;= '3/4/2024 2:05 PM' AND [UnRead] = True")
    /// and DASL ("urn:schemas-microsoft-com:office:office#Keywords = 'Red'", optionally "@SQL=" and quoted).
    /// Comparisons =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;= joined by AND, OR, NOT and parentheses. Text compares without
    /// regard to case; dates are read in the current culture; Categories matches any one of an item's categories.
    /// </summary>
    static class Filter
    {
        static readonly Dictionary<string, string> DaslNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "urn:schemas-microsoft-com:office:office#Keywords", "Categories" },
        };

        /// <summary>A column or property name: Jet's [Name] or a DASL schema name, as the item property it means.</summary>
        internal static string PropertyName(string name)
        {
            name = name.Trim().Trim('[', ']', '"');
            string mapped;
            if (DaslNames.TryGetValue(name, out mapped)) return mapped;
            if (name.Contains(":")) throw new COMException("The stand-in does not know the property " + name);
            return name;
        }

        /// <summary>The item's value of a property; null when the item has no such property or an unset date.</summary>
        internal static object Value(OutlookItem item, string name)
        {
            PropertyInfo property = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object value = property == null ? null : property.GetValue(item, null);
            return value is DateTime date && date == default(DateTime) ? null : value;
        }

        internal static Func<OutlookItem, bool> Parse(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter)) return item => true;
            filter = filter.Trim();
            if (filter.StartsWith("@SQL=", StringComparison.OrdinalIgnoreCase)) filter = filter.Substring(5);
            var parser = new Parser(Tokens(filter));
            Func<OutlookItem, bool> result = parser.Or();
            if (parser.More) throw new COMException("Cannot parse the condition: " + filter);
            return result;
        }

        static List<string> Tokens(string text)
        {
            var tokens = new List<string>();
            for (int i = 0; i < text.Length;)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '[' || c == '"')
                {
                    int close = text.IndexOf(c == '[' ? ']' : '"', i + 1);
                    if (close < 0) throw new COMException("Cannot parse the condition: " + text);
                    tokens.Add(text.Substring(i, close - i + 1));
                    i = close + 1;
                }
                else if (c == '\'')
                {
                    // A quoted value; '' stands for one quote.
                    var value = new StringBuilder("'");
                    for (i++; i < text.Length; i++)
                    {
                        if (text[i] == '\'' && i + 1 < text.Length && text[i + 1] == '\'') { value.Append('\''); i++; }
                        else if (text[i] == '\'') break;
                        else value.Append(text[i]);
                    }
                    if (i >= text.Length) throw new COMException("Cannot parse the condition: " + text);
                    tokens.Add(value.ToString());
                    i++;
                }
                else if (c == '(' || c == ')') { tokens.Add(c.ToString()); i++; }
                else if ("<>=".IndexOf(c) >= 0)
                {
                    string op = i + 1 < text.Length && (text.Substring(i, 2) == "<=" || text.Substring(i, 2) == ">=" || text.Substring(i, 2) == "<>") ? text.Substring(i, 2) : c.ToString();
                    tokens.Add(op);
                    i += op.Length;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "<>=()'".IndexOf(text[i]) < 0) i++;
                    tokens.Add(text.Substring(start, i - start));
                }
            }
            return tokens;
        }

        class Parser
        {
            readonly List<string> _Tokens;
            int _At;
            internal Parser(List<string> tokens) { _Tokens = tokens; }
            internal bool More { get { return _At < _Tokens.Count; } }

            bool Take(string token)
            {
                if (!More || !string.Equals(_Tokens[_At], token, StringComparison.OrdinalIgnoreCase)) return false;
                _At++;
                return true;
            }

            string Next()
            {
                if (!More) throw new COMException("The condition ends too early");
                return _Tokens[_At++];
            }

            internal Func<OutlookItem, bool> Or()
            {
                Func<OutlookItem, bool> left = And();
                while (Take("OR")) { Func<OutlookItem, bool> a = left, b = And(); left = item => a(item) || b(item); }
                return left;
            }

            Func<OutlookItem, bool> And()
            {
                Func<OutlookItem, bool> left = Not();
                while (Take("AND")) { Func<OutlookItem, bool> a = left, b = Not(); left = item => a(item) && b(item); }
                return left;
            }

            Func<OutlookItem, bool> Not()
            {
                if (Take("NOT")) { Func<OutlookItem, bool> inner = Not(); return item => !inner(item); }
                if (Take("("))
                {
                    Func<OutlookItem, bool> inner = Or();
                    if (!Take(")")) throw new COMException("A parenthesis is not closed");
                    return inner;
                }
                return Comparison();
            }

            Func<OutlookItem, bool> Comparison()
            {
                string name = PropertyName(Next());
                string op = Next();
                if (new[] { "=", "<>", "<", ">", "<=", ">=" }.All(o => o != op)) throw new COMException("The stand-in does not know the operator " + op);
                string literal = Next();
                bool quoted = literal.StartsWith("'");
                if (quoted) literal = literal.Substring(1);
                return item => Compare(Value(item, name), name, op, literal);
            }
        }

        static bool Compare(object value, string name, string op, string literal)
        {
            if (value == null) return false;
            if (name.Equals("Categories", StringComparison.OrdinalIgnoreCase))
            {
                // Keywords hold several values; equality is met by any one of them.
                bool any = value.ToString().Split(',').Any(c => string.Equals(c.Trim(), literal, StringComparison.OrdinalIgnoreCase));
                if (op == "=") return any;
                if (op == "<>") return !any;
            }
            int order;
            if (value is DateTime date) order = date.CompareTo(DateTime.Parse(literal, CultureInfo.CurrentCulture));
            else if (value is bool flag) order = flag.CompareTo(literal == "1" || literal == "-1" || (literal != "0" && bool.Parse(literal)));
            else if (value is Enum || value is int || value is double) order = Convert.ToDouble(value).CompareTo(double.Parse(literal, CultureInfo.InvariantCulture));
            else order = string.Compare(value.ToString(), literal, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "=": return order == 0;
                case "<>": return order != 0;
                case "<": return order < 0;
                case ">": return order > 0;
                case "<=": return order <= 0;
                default: return order >= 0;
            }
        }
    }
}
