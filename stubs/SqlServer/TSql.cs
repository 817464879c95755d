// Stand-in for SQL Server: runs the T-SQL that the program sends on SQLite, one file per database.
// Statements follow one another without semicolons; declare, select @v = ..., if/else, begin/end,
// select ... into #t, four-part names and SQL Server's case-insensitive identifiers are handled here.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

class Databases
{
    readonly string dataDir;
    readonly string[] scriptDirs;
    readonly List<string> names;

    public Databases(string dataDir, string[] scriptDirs)
    {
        this.dataDir = dataDir;
        this.scriptDirs = scriptDirs;
        Directory.CreateDirectory(dataDir);
        names = Directory.GetFiles(scriptDirs[0], "*.sql").Select(Path.GetFileNameWithoutExtension).ToList();
    }

    public string Name(string database)
    {
        return names.FirstOrDefault(n => n.Equals(database, StringComparison.OrdinalIgnoreCase))
            ?? throw new InvalidOperationException("Cannot open database \"" + database + "\" requested by the login. The login failed.");
    }

    public void CreateMissing()
    {
        foreach (var name in names.Where(n => !System.IO.File.Exists(File(n))).ToList())
        {
            using var session = new SqlSession(Open(name, false), name);
            foreach (var dir in scriptDirs)
            {
                string script = Path.Combine(dir, name + ".sql");
                if (System.IO.File.Exists(script)) session.Run(System.IO.File.ReadAllText(script), new Dictionary<string, object>(), r => { });
            }
        }
    }

    string File(string name) => Path.Combine(dataDir, name + ".db");

    public SqliteConnection Open(string name, bool attach = true)
    {
        var connection = new SqliteConnection("Data Source=" + File(name) + ";Pooling=False");
        connection.Open();
        if (attach)
        {
            foreach (var other in names.Where(n => n != name))
            {
                using var command = new SqliteCommand("attach database @file as \"" + other.ToLowerInvariant() + "\"", connection);
                command.Parameters.AddWithValue("@file", File(other));
                command.ExecuteNonQuery();
            }
        }
        // LIKE without case for every letter, as SQL Server's collation does; X LIKE Y calls like(Y, X)
        connection.CreateFunction("like", (object pattern, object value) => pattern == null || value == null ? (bool?)null
            : Regex.IsMatch(Convert.ToString(value, CultureInfo.InvariantCulture), "^" + Regex.Escape(Convert.ToString(pattern, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline));
        connection.CreateFunction("month", (object d) => d is string s ? SqlSession.ParseDate(s).Month : (int?)null);
        connection.CreateFunction("year", (object d) => d is string s ? SqlSession.ParseDate(s).Year : (int?)null);
        return connection;
    }
}

class SqlResult
{
    public string[] Columns;
    public char[] Kinds;
    public List<object[]> Rows;
    public long Count = -1;
    public ushort Command;
}

class SqlSession : IDisposable
{
    enum K { Word, Var, Temp, Quoted, Str, Num, Op }
    record Tok(K Kind, string Text)
    {
        public string Low => Text.ToLowerInvariant();
    }

    static readonly HashSet<string> Starters = new() { "select", "insert", "update", "delete", "declare", "if", "else", "begin", "end", "drop", "alter", "create" };
    static readonly string[] DateFormats = { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF" };

    readonly SqliteConnection db;
    readonly string database;
    Dictionary<string, object> variables;
    Action<SqlResult> emit;
    HashSet<string> used = new HashSet<string>();

    public SqlSession(SqliteConnection db, string database)
    {
        this.db = db;
        this.database = database;
    }

    public void Dispose() => db.Dispose();

    public void Transaction(string verb) => new SqliteCommand(verb, db).ExecuteNonQuery();

    public static DateTime ParseDate(string s) => DateTime.ParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);

    public void Run(string sql, Dictionary<string, object> parameters, Action<SqlResult> emit)
    {
        variables = new Dictionary<string, object>(parameters);
        this.emit = emit;
        var tokens = Tokenize(sql);
        int i = 0;
        while (i < tokens.Count) Execute(tokens, ref i);
    }

    static List<Tok> Tokenize(string s)
    {
        var list = new List<Tok>();
        int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            int start = i;
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
            {
                if (c != '\'') i++;
                var text = new StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] == '\'' && (i + 1 >= s.Length || s[i + 1] != '\'')) break;
                    if (s[i] == '\'') i++;
                    text.Append(s[i]);
                }
                i++;
                list.Add(new Tok(K.Str, text.ToString()));
            }
            else if (c == '[' || c == '"')
            {
                // The name ends at the first closing bracket or quote, so ]] inside brackets is
                // not read as one ], as SQL Server reads it.
                int end = s.IndexOf(c == '[' ? ']' : '"', i + 1);
                list.Add(new Tok(K.Quoted, s.Substring(i + 1, end - i - 1)));
                i = end + 1;
            }
            else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                for (i++; i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$'); i++) { }
                string word = s.Substring(start, i - start);
                list.Add(new Tok(c == '@' ? K.Var : c == '#' ? K.Temp : K.Word, word));
            }
            else if (char.IsDigit(c))
            {
                for (i++; i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'); i++) { }
                list.Add(new Tok(K.Num, s.Substring(start, i - start)));
            }
            else
            {
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                string op = two == "<>" || two == ">=" || two == "<=" || two == "!=" ? two : c.ToString();
                i += op.Length;
                list.Add(new Tok(K.Op, op));
            }
        }
        return list;
    }

    static bool Is(List<Tok> t, int i, string text) => i < t.Count && (t[i].Kind == K.Word || t[i].Kind == K.Op) && t[i].Low == text;

    // The tokens of one statement: up to the next statement keyword outside brackets and CASE ... END.
    static List<Tok> Collect(List<Tok> t, ref int i, bool insert)
    {
        var list = new List<Tok>();
        int depth = 0, cases = 0;
        bool values = false;
        for (; i < t.Count; i++)
        {
            var k = t[i];
            if (k.Kind == K.Op && k.Text == "(") depth++;
            if (k.Kind == K.Op && k.Text == ")") depth--;
            if (k.Kind == K.Word && depth == 0)
            {
                if (k.Low == "case") cases++;
                else if (k.Low == "end" && cases > 0) { cases--; list.Add(k); continue; }
                else if (k.Low == "values") values = true;
                else if (list.Count > 0 && Starters.Contains(k.Low) && !(insert && k.Low == "select" && !values)) break;
            }
            list.Add(k);
        }
        return list;
    }

    // One statement from t[i]; with run false it is only read past (the branch of an if that is not taken).
    void Execute(List<Tok> t, ref int i, bool run = true)
    {
        string first = t[i].Low;
        if (first == "begin")
        {
            for (i++; i < t.Count && !Is(t, i, "end");) Execute(t, ref i, run);
            i++;
        }
        else if (first == "if")
        {
            i++;
            var condition = Collect(t, ref i, false);
            bool yes = run && Convert.ToInt64(Scalar("select case when " + Translate(condition) + " then 1 else 0 end")) == 1;
            Execute(t, ref i, yes);
            if (Is(t, i, "else"))
            {
                i++;
                Execute(t, ref i, run && !yes);
            }
        }
        else if (first == "declare")
        {
            i++;
            foreach (var v in Collect(t, ref i, false).Where(k => k.Kind == K.Var && run)) variables[v.Text.Substring(1).ToLowerInvariant()] = DBNull.Value;
        }
        else
        {
            var statement = Collect(t, ref i, first == "insert");
            if (run) Statement(statement);
        }
    }

    void Statement(List<Tok> s)
    {
        string first = s[0].Low;
        if (first != "select")
        {
            long count = Command(Translate(s)).ExecuteNonQuery();
            ushort command = first == "insert" ? (ushort)0xC3 : first == "update" ? (ushort)0xC5 : first == "delete" ? (ushort)0xC4 : (ushort)0;
            emit(new SqlResult { Count = command == 0 ? -1 : count, Command = command });
            return;
        }
        int depth = 0, into = -1, from = s.Count;
        for (int i = 0; i < s.Count; i++)
        {
            if (s[i].Text == "(") depth++;
            if (s[i].Text == ")") depth--;
            if (depth == 0 && s[i].Kind == K.Word && s[i].Low == "into" && into < 0) into = i;
            if (depth == 0 && s[i].Kind == K.Word && s[i].Low == "from" && from == s.Count) from = i;
        }
        if (into > 0)
        {
            string table = Translate(s.GetRange(into + 1, 1));
            Command("create temp table " + table + " as " + Translate(s.Take(into).Concat(s.Skip(into + 2)).ToList())).ExecuteNonQuery();
            emit(new SqlResult { Count = Convert.ToInt64(Scalar("select count(*) from " + table)), Command = 0xC1 });
            return;
        }
        string limit = "";
        if (Is(s, 1, "top"))
        {
            // Only the single token after TOP becomes the limit, so TOP (n) and TOP n PERCENT are
            // not read as SQL Server reads them.
            limit = " limit " + s[2].Text;
            s = s.Take(1).Concat(s.Skip(3)).ToList();
            from -= 2;
        }
        if (s.Count > 2 && s[1].Kind == K.Var && s[2].Text == "=")
        {
            // select @a = expr, @b = expr from ...: the last row sets the variables
            var targets = new List<string>();
            var list = new List<Tok>();
            depth = 0;
            for (int i = 1; i < from; i++)
            {
                if (s[i].Text == "(") depth++;
                if (s[i].Text == ")") depth--;
                if ((i == 1 || (depth == 0 && s[i - 1].Text == ",")) && s[i].Kind == K.Var && s[i + 1].Text == "=")
                {
                    targets.Add(s[i].Text.Substring(1).ToLowerInvariant());
                    i++;
                    continue;
                }
                list.Add(s[i]);
            }
            long rows = 0;
            using (var reader = Command("select " + Translate(list) + " " + Translate(s.Skip(from).ToList()) + limit).ExecuteReader())
            {
                while (reader.Read())
                {
                    rows++;
                    for (int c = 0; c < targets.Count; c++) variables[targets[c]] = reader.GetValue(c);
                }
            }
            emit(new SqlResult { Count = rows, Command = 0xC1 });
            return;
        }
        using (var reader = Command(Translate(s) + limit).ExecuteReader())
        {
            var result = new SqlResult { Columns = new string[reader.FieldCount], Kinds = new char[reader.FieldCount], Rows = new List<object[]>(), Command = 0xC1 };
            var declared = new string[reader.FieldCount];
            for (int c = 0; c < reader.FieldCount; c++)
            {
                result.Columns[c] = reader.GetName(c);
                declared[c] = reader.GetDataTypeName(c).ToLowerInvariant();
            }
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int c = 0; c < row.Length; c++) row[c] = reader.IsDBNull(c) ? null : reader.GetValue(c);
                result.Rows.Add(row);
            }
            for (int c = 0; c < result.Columns.Length; c++) result.Kinds[c] = Kind(declared[c], result.Rows, c);
            result.Count = result.Rows.Count;
            emit(result);
        }
    }

    // The TDS type of a result column: d(atetime), i(nt), l(bigint), f(loat) or s(tring), from its declared type and its values.
    static char Kind(string declared, List<object[]> rows, int c)
    {
        var values = rows.Select(r => r[c]).Where(v => v != null).ToList();
        if ((declared.Contains("date") || declared.Contains("time")) && values.All(v => v is string s && DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)))
        {
            foreach (var r in rows) if (r[c] != null) r[c] = ParseDate((string)r[c]);
            return 'd';
        }
        if (values.Any(v => v is string || v is byte[])) return 's';
        // Numeric and decimal values come back from SQLite as doubles and go out as float columns,
        // where SQL Server sends decimal, so a client DataTable gets double columns for them.
        if (values.Any(v => v is double)) return 'f';
        if (values.Count > 0) return values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? 'i' : 'l';
        return declared.Contains("int") || declared.Contains("bit") ? 'i' : declared.Contains("real") || declared.Contains("floa") || declared.Contains("dec") || declared.Contains("num") ? 'f' : 's';
    }

    object Scalar(string sql) => Command(sql).ExecuteScalar();

    SqliteCommand Command(string sql)
    {
        var command = new SqliteCommand(sql, db);
        foreach (var name in used)
        {
            if (!variables.TryGetValue(name, out var value)) throw new InvalidOperationException("Must declare the scalar variable \"@" + name + "\".");
            if (value is DateTime d) value = d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            command.Parameters.AddWithValue("@" + name, value ?? DBNull.Value);
        }
        used = new HashSet<string>();
        return command;
    }

    // SQL Server compares identifiers without case, also for letters outside ASCII; SQLite only for ASCII.
    static string Fold(string name) => new string(name.Select(ch => ch < 128 ? ch : char.ToLowerInvariant(ch)).ToArray());

    static List<List<Tok>> Arguments(List<Tok> t, ref int i)
    {
        var args = new List<List<Tok>> { new List<Tok>() };
        int depth = 0;
        for (i++; i < t.Count; i++)
        {
            if (t[i].Text == "(" && depth++ == 0) continue;
            if (t[i].Text == ")" && --depth == 0) break;
            if (t[i].Text == "," && depth == 1) args.Add(new List<Tok>());
            else args[args.Count - 1].Add(t[i]);
        }
        return args;
    }

    static string Cast(List<Tok> type, string value)
    {
        string name = type[0].Low;
        if (name == "date") return "date(" + value + ")";
        if (name == "datetime") return value;
        if (name.Contains("int") || name == "bit") return "cast(" + value + " as integer)";
        if (name == "numeric" || name == "decimal") return "round(cast(" + value + " as real), " + (type.Count > 4 ? type[4].Text : "0") + ")";
        if (name.Contains("char")) return type.Count > 2 && type[2].Kind == K.Num ? "substr(cast(" + value + " as text), 1, " + type[2].Text + ")" : "cast(" + value + " as text)";
        return "cast(" + value + " as real)";
    }

    string Translate(List<Tok> t)
    {
        var sql = new StringBuilder();
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            string low = k.Low;
            bool call = i + 1 < t.Count && t[i + 1].Text == "(";
            if ((k.Kind == K.Word || k.Kind == K.Quoted) && i + 6 < t.Count && t[i + 1].Text == "." && t[i + 3].Text == "." && t[i + 5].Text == ".")
            {
                // [server].database.dbo.table: the named database, whatever the server
                string db = t[i + 2].Text;
                sql.Append(db.Equals(database, StringComparison.OrdinalIgnoreCase) ? "main" : "\"" + db.ToLowerInvariant() + "\"").Append('.').Append(Fold(t[i + 6].Text)).Append(' ');
                i += 6;
                continue;
            }
            if (k.Kind == K.Word && call && (low == "convert" || low == "cast" || low == "col_length" || low == "getdate"))
            {
                var args = Arguments(t, ref i);
                // GETDATE gives SQLite's local time to the second, not SQL Server's milliseconds.
                // CONVERT reads only its type and value, so a style given as a third argument has
                // no effect, unlike in SQL Server.
                if (low == "getdate") sql.Append("datetime('now', 'localtime')");
                else if (low == "col_length") sql.Append("(select 1 from pragma_table_info(" + Translate(args[0]) + ") where name = " + Translate(args[1]) + " collate nocase)");
                else if (low == "convert") sql.Append(Cast(args[0], Translate(args[1])));
                else
                {
                    int at = args[0].FindLastIndex(a => a.Kind == K.Word && a.Low == "as");
                    sql.Append(Cast(args[0].Skip(at + 1).ToList(), Translate(args[0].Take(at).ToList())));
                }
                sql.Append(' ');
                continue;
            }
            switch (k.Kind)
            {
                case K.Word:
                    if (low == "isnull" && call) sql.Append("ifnull");
                    else if (low == "identity" && call) { Arguments(t, ref i); sql.Append("primary key autoincrement"); }
                    else if (i > 0 && t[i - 1].Kind == K.Word && t[i - 1].Low == "as") sql.Append('"').Append(k.Text).Append('"');
                    else sql.Append(Fold(k.Text));
                    break;
                case K.Var:
                    used.Add(low.Substring(1));
                    sql.Append(low);
                    break;
                case K.Temp: sql.Append('"').Append(low).Append('"'); break;
                case K.Quoted: sql.Append('"').Append(Fold(k.Text)).Append('"'); break;
                case K.Str: sql.Append('\'').Append(k.Text.Replace("'", "''")).Append('\''); break;
                case K.Op:
                    // + becomes || only next to a string literal; two text columns joined with +
                    // are added as numbers by SQLite, while SQL Server concatenates them.
                    bool text = (i > 0 && t[i - 1].Kind == K.Str) || (i + 1 < t.Count && t[i + 1].Kind == K.Str);
                    sql.Append(k.Text == "+" && text ? "||" : k.Text);
                    break;
                default: sql.Append(k.Text); break;
            }
            sql.Append(' ');
        }
        return sql.ToString();
    }
}
