// Stands in for SQL Server's T-SQL dialect: writes PostgreSQL from the ScriptDom tree of a T-SQL statement.
// Tokens are copied with identifiers, variables and literals mapped; the nodes that differ are rewritten.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    sealed class Translator
    {
        readonly Session s;
        readonly Catalog cat;
        public readonly List<string> UsedVars = new List<string>();
        readonly Dictionary<int, List<TSqlFragment>> starts = new Dictionary<int, List<TSqlFragment>>();
        readonly HashSet<TSqlFragment> active = new HashSet<TSqlFragment>();
        /// <summary>Columns of the tables the statement names: lower-case to stored name.</summary>
        readonly Dictionary<string, string> cols = new Dictionary<string, string>();
        readonly HashSet<string> aliases = new HashSet<string>();
        readonly List<string> tables = new List<string>();

        public Translator(Session session) { s = session; cat = session.Cat; }

        sealed class Collect : TSqlFragmentVisitor
        {
            public readonly List<TSqlFragment> All = new List<TSqlFragment>();
            public override void Visit(TSqlFragment node) { if (node.FirstTokenIndex >= 0) All.Add(node); }
        }

        void Prepare(TSqlFragment root, Action<Catalog> fresh)
        {
            fresh(cat);
            var c = new Collect(); root.Accept(c);
            foreach (var f in c.All)
            {
                if (!starts.TryGetValue(f.FirstTokenIndex, out var l)) starts[f.FirstTokenIndex] = l = new List<TSqlFragment>();
                l.Add(f);
                if (f is TableReferenceWithAlias ta && ta.Alias != null) aliases.Add(ta.Alias.Value.ToLowerInvariant());
                if (f is SchemaObjectName so && so.BaseIdentifier != null)
                {
                    var key = (so.SchemaIdentifier != null && !so.SchemaIdentifier.Value.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? so.SchemaIdentifier.Value.ToLowerInvariant() + "." : "") + so.BaseIdentifier.Value.ToLowerInvariant();
                    if (cat.Columns.TryGetValue(key, out var d)) { tables.Add(key); foreach (var kv in d) cols.TryAdd(kv.Key, kv.Value); }
                }
            }
            foreach (var l in starts.Values) l.Sort((a, b) => b.LastTokenIndex.CompareTo(a.LastTokenIndex));
        }

        void Prepare(TSqlFragment root) => Prepare(root, c => s.FreshCatalog());

        // ---------------------------------------------------------------- names

        static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        public static string ParamName(string v) => "v_" + new string(v.TrimStart('@').ToLowerInvariant().Select(ch => char.IsLetterOrDigit(ch) ? ch : '_').ToArray());

        /// <summary>An identifier in a statement: a column of its tables, a table, else an alias (lower case).</summary>
        string Id(string name)
        {
            var k = name.ToLowerInvariant();
            if (cols.TryGetValue(k, out var c)) return Quote(c);
            if (aliases.Contains(k)) return Quote(k);
            if (cat.Relations.TryGetValue(k, out var r)) return Quote(r);
            if (cat.AllColumns.TryGetValue(k, out c)) return Quote(c);
            return Quote(k);
        }

        /// <summary>The stored name of a table or catalog view, quoted (as written when new).</summary>
        public string TableName(SchemaObjectName so)
        {
            string schema = so.SchemaIdentifier?.Value.ToLowerInvariant(), b = so.BaseIdentifier.Value;
            if (schema == "sys" || schema == "information_schema")
            {
                var key = schema + "." + b.ToLowerInvariant();
                string stored = cat.Columns.ContainsKey(key) ? b.ToLowerInvariant() : b;
                if (schema == "information_schema") stored = stored.ToUpperInvariant();
                return (schema == "sys" ? "sys." : "\"INFORMATION_SCHEMA\".") + Quote(stored);
            }
            return Quote(cat.Relations.TryGetValue(b.ToLowerInvariant(), out var r) ? r : b);
        }

        string Col(string name) => cols.TryGetValue(name.ToLowerInvariant(), out var c) ? Quote(c) : Quote(name);

        // ---------------------------------------------------------------- rendering

        public string Render(TSqlFragment f)
        {
            if (starts.Count == 0) Prepare(f);
            return R(f);
        }

        string R(TSqlFragment f)
        {
            if (f == null) return "";
            active.Add(f);
            try { return Special(f) ?? Plain(f); }
            finally { active.Remove(f); }
        }

        string Plain(TSqlFragment f) => Range(f.ScriptTokenStream, f.FirstTokenIndex, f.LastTokenIndex);

        string Range(IList<TSqlParserToken> toks, int first, int last)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = first; i <= last; i++)
            {
                if (starts.TryGetValue(i, out var l))
                {
                    var hit = l.FirstOrDefault(x => x.LastTokenIndex <= last && !active.Contains(x) && HasSpecial(x));
                    if (hit != null) { sb.Append(R(hit)); i = hit.LastTokenIndex; continue; }
                }
                sb.Append(Token(toks[i]));
            }
            return sb.ToString();
        }

        string Token(TSqlParserToken t)
        {
            switch (t.TokenType)
            {
                case TSqlTokenType.Identifier: return Id(t.Text);
                case TSqlTokenType.QuotedIdentifier: return Id(t.Text.Substring(1, t.Text.Length - 2));
                case TSqlTokenType.Variable: return Var(t.Text);
                case TSqlTokenType.UnicodeStringLiteral: return t.Text.Substring(1);
                case TSqlTokenType.AsciiStringLiteral: return t.Text;
                case TSqlTokenType.HexLiteral: return "'\\x" + t.Text.Substring(2) + "'::bytea";
                case TSqlTokenType.Exists: return " ";
                case TSqlTokenType.SingleLineComment: case TSqlTokenType.MultilineComment: case TSqlTokenType.WhiteSpace: return " ";
                default: return t.Text;
            }
        }

        string Var(string name) { UsedVars.Add(name); return "@" + ParamName(name); }

        bool HasSpecial(TSqlFragment f) => f is FunctionCall || f is GlobalVariableExpression || f is ConvertCall || f is CastCall || f is DataTypeReference
            || f is NamedTableReference || f is QuerySpecification || f is SelectScalarExpression || f is SelectSetVariable || f is BinaryExpression || f is LikePredicate
            || f is IIfCall || f is ParameterlessCall || f is SchemaObjectName || f is ExpressionWithSortOrder || f is ExistsPredicate;

        string Special(TSqlFragment f)
        {
            switch (f)
            {
                case FunctionCall fc: return Func(fc);
                case GlobalVariableExpression g: return Global(g.Name.ToLowerInvariant());
                case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "clock_timestamp()::timestamp" : "current_user::text";
                case ConvertCall cc: return Cast(cc.Parameter, cc.DataType, cc.Style);
                case CastCall c: return Cast(c.Parameter, c.DataType, null);
                case DataTypeReference d: return PgType(d);
                case NamedTableReference t: return TableName(t.SchemaObject) + (t.Alias != null ? " " + Quote(t.Alias.Value.ToLowerInvariant()) : "");
                case SchemaObjectName so: return TableName(so);
                case QuerySpecification q: return Query(q);
                case SelectScalarExpression se when se.ColumnName != null: return R(se.Expression) + " AS " + Quote((se.ColumnName.Value ?? "").ToLowerInvariant());
                case SelectSetVariable sv: return R(sv.Expression);
                case BinaryExpression b when b.BinaryExpressionType == BinaryExpressionType.Add && IsString(b): return R(b.FirstExpression) + " || " + R(b.SecondExpression);
                case LikePredicate l: return $"({R(l.FirstExpression)}) COLLATE \"default\" {(l.NotDefined ? "NOT " : "")}ILIKE {R(l.SecondExpression)}" + (l.EscapeExpression != null ? " ESCAPE " + R(l.EscapeExpression) : "");
                case ExpressionWithSortOrder o: return R(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC NULLS LAST" : " NULLS FIRST");
                case ExistsPredicate ep: return "EXISTS (" + R(ep.Subquery.QueryExpression) + ")";
                case IIfCall i: return $"CASE WHEN {R(i.Predicate)} THEN {R(i.ThenExpression)} ELSE {R(i.ElseExpression)} END";
            }
            return null;
        }

        string Query(QuerySpecification q)
        {
            var sb = new System.Text.StringBuilder("SELECT ");
            if (q.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
            sb.Append(string.Join(", ", q.SelectElements.Select(R)));
            foreach (var part in new TSqlFragment[] { q.FromClause, q.WhereClause, q.GroupByClause, q.HavingClause, q.OrderByClause, q.OffsetClause })
                if (part != null) sb.Append(' ').Append(R(part));
            if (q.TopRowFilter != null) sb.Append(" LIMIT ").Append(R(q.TopRowFilter.Expression));
            return sb.ToString();
        }

        string Global(string name)
        {
            switch (name)
            {
                case "@@rowcount": return s.RowCount.ToString(CultureInfo.InvariantCulture);
                case "@@identity": return s.LastIdentity == null ? "NULL::numeric(38,0)" : s.LastIdentity.Value.ToString(CultureInfo.InvariantCulture) + "::numeric(38,0)";
                case "@@spid": return "pg_backend_pid()";
                case "@@trancount": return s.TranCount.ToString();
                case "@@error": return s.LastError.ToString();
                case "@@version": return "'Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) - stand-in on ' || version()";
                case "@@servername": return "'localhost'";
                case "@@fetch_status": return s.FetchStatus.ToString();
                default: throw new SqlError(40000, "Not supported by the SQL Server stand-in: " + name);
            }
        }

        static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>
        {
            ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter", ["month"] = "month", ["mm"] = "month", ["m"] = "month",
            ["dayofyear"] = "doy", ["dy"] = "doy", ["y"] = "doy", ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["week"] = "week", ["wk"] = "week", ["ww"] = "week",
            ["weekday"] = "dow", ["dw"] = "dow", ["hour"] = "hour", ["hh"] = "hour", ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute",
            ["second"] = "second", ["ss"] = "second", ["s"] = "second", ["millisecond"] = "milliseconds", ["ms"] = "milliseconds",
        };

        string Part(ScalarExpression e)
        {
            var name = Raw(e).Trim('[', ']', '"', ' ');
            return DateParts.TryGetValue(name.ToLowerInvariant(), out var p) ? p : throw new SqlError(155, $"'{name}' is not a recognized datepart option.");
        }

        static string Ts(string x) => "(" + x + ")::timestamp";

        string Func(FunctionCall fc)
        {
            var name = fc.FunctionName.Value.ToLowerInvariant();
            var p = fc.Parameters;
            List<string> a() => p.Select(R).ToList();
            string over = fc.OverClause != null ? " " + R(fc.OverClause) : "";
            string distinct = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            switch (name)
            {
                case "isnull": return VarType(p[0]) == "bit" && VarType(p[1]) != "bit" ? $"coalesce({R(p[0])}, ({R(p[1])})::boolean)" : $"coalesce({R(p[0])}, {R(p[1])})";
                case "getdate": case "sysdatetime": return "clock_timestamp()::timestamp";
                case "getutcdate": case "sysutcdatetime": return "(now() at time zone 'utc')";
                case "len": return $"length(rtrim({R(p[0])}))";
                case "datalength": return $"octet_length({R(p[0])})";
                case "charindex": return $"strpos(lower(({R(p[1])}) COLLATE \"default\"), lower(({R(p[0])}) COLLATE \"default\"))";
                case "replace": return $"replace(({R(p[0])}) COLLATE \"default\", {R(p[1])}, {R(p[2])})";
                case "scope_identity": return s.ScopeIdentity == null ? "NULL::numeric(38,0)" : s.ScopeIdentity.Value.ToString(CultureInfo.InvariantCulture) + "::numeric(38,0)";
                case "db_id": return p.Count == 0 ? "(SELECT oid::int FROM pg_database WHERE datname = current_database())" : $"(SELECT oid::int FROM pg_database WHERE datname = lower({R(p[0])}))";
                case "db_name": return Literal(s.DbName);
                case "object_id": return $"(SELECT c.oid::int FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND lower(c.relname) = lower(regexp_replace({R(p[0])}, '^.*\\.', '')) LIMIT 1)";
                case "object_name": return $"(SELECT name FROM sysobjects WHERE id = {R(p[0])} LIMIT 1)";
                case "newid": return "gen_random_uuid()::text";
                case "count": return $"(count({distinct}{string.Join(", ", a())}){over})::int";
                case "count_big": return $"count({distinct}{string.Join(", ", a())}){over}";
                case "year": case "month": case "day": return $"extract({name} from {Ts(R(p[0]))})::int";
                case "datepart": { var part = Part(p[0]); return part == "dow" ? $"(extract(dow from {Ts(R(p[1]))})::int + 1)" : $"extract({part} from {Ts(R(p[1]))})::int"; }
                case "dateadd": { var part = Part(p[0]); return $"({Ts(R(p[2]))} + ({R(p[1])}) * interval '1 {(part == "doy" || part == "dow" ? "day" : part)}')"; }
                case "datediff":
                    {
                        string part = Part(p[0]), x = Ts(R(p[1])), y = Ts(R(p[2]));
                        switch (part)
                        {
                            case "year": return $"(extract(year from {y}) - extract(year from {x}))::int";
                            case "quarter": return $"((extract(year from {y}) - extract(year from {x})) * 4 + extract(quarter from {y}) - extract(quarter from {x}))::int";
                            case "month": return $"((extract(year from {y}) - extract(year from {x})) * 12 + extract(month from {y}) - extract(month from {x}))::int";
                            case "day": case "doy": case "dow": return $"(({y})::date - ({x})::date)";
                            case "week": return $"((({y})::date - extract(dow from {y})::int) - (({x})::date - extract(dow from {x})::int)) / 7";
                            case "milliseconds": return $"floor(extract(epoch from (date_trunc('milliseconds', {y}) - date_trunc('milliseconds', {x}))) * 1000)::int";
                            default: return $"floor(extract(epoch from (date_trunc('{part}', {y}) - date_trunc('{part}', {x}))) / {(part == "hour" ? 3600 : part == "minute" ? 60 : 1)})::int";
                        }
                    }
                case "context_info": return "decode(nullif(current_setting('mssql.context_info', true), ''), 'hex')";
                case "error_message": return s.Caught == null ? "NULL" : Literal(s.Caught.Value.message);
                case "error_number": return s.Caught == null ? "NULL" : s.Caught.Value.number.ToString();
                case "quotename": return p.Count > 1 ? $"quote_literal({R(p[0])})" : $"('[' || replace({R(p[0])}, ']', ']]') || ']')";
                case "avg":
                    {
                        var t = VarType(p[0]).Split('(')[0];
                        return t == "int" || t == "smallint" || t == "tinyint" || t == "bigint" ? $"trunc(avg({distinct}{R(p[0])}){over})::{(t == "bigint" ? "bigint" : "int")}" : $"avg({distinct}{R(p[0])}){over}";
                    }
                case "sum":
                    {
                        var t = VarType(p[0]).Split('(')[0];
                        return $"(sum({distinct}{R(p[0])}){over})" + (t == "int" || t == "smallint" || t == "tinyint" ? "::int" : t == "bigint" ? "::bigint" : t == "money" ? "::numeric(19,4)" : "");
                    }
                case "user_name": case "suser_sname": case "suser_name": case "system_user": return "current_user::text";
                case "host_name": return "'localhost'";
                case "app_name": return "''";
                case "space": return $"repeat(' ', {R(p[0])})";
                case "replicate": return $"repeat({R(p[0])}, {R(p[1])})";
                case "square": return $"power({R(p[0])}, 2)";
                case "isnumeric": return $"(CASE WHEN ({R(p[0])})::text ~ '^\\s*[-+]?[0-9]*\\.?[0-9]+\\s*$' THEN 1 ELSE 0 END)";
                default: return $"{name}({distinct}{string.Join(", ", a())}){over}";
            }
        }

        // ---------------------------------------------------------------- types

        static bool IsChar(string t) => t.Contains("char") || t == "text" || t == "ntext" || t == "xml" || t == "sysname";
        static bool IsBin(string t) => t.Contains("binary") || t == "image";

        string VarType(ScalarExpression e)
        {
            switch (e)
            {
                case VariableReference v: return s.Vars.TryGetValue(v.Name, out var x) ? x.Type.ToLowerInvariant() : "";
                case ColumnReferenceExpression c when c.MultiPartIdentifier != null:
                    return cat.ColumnTypes.TryGetValue(c.MultiPartIdentifier.Identifiers.Last().Value.ToLowerInvariant(), out var t) ? t.ToLowerInvariant() : "";
                case CastCall cc: return TypeName(cc.DataType);
                case ConvertCall cv: return TypeName(cv.DataType);
                case ParenthesisExpression pe: return VarType(pe.Expression);
                case StringLiteral: return "varchar";
                case BinaryLiteral: return "varbinary";
                case FunctionCall f:
                    switch (f.FunctionName.Value.ToLowerInvariant())
                    {
                        case "context_info": return "varbinary";
                        case "substring": case "isnull": return VarType(f.Parameters[0]) is var t0 && t0 != "" ? t0 : f.Parameters.Count > 1 ? VarType(f.Parameters[1]) : "";
                        case "left": case "right": case "upper": case "lower": case "ltrim": case "rtrim": case "replace": case "db_name": case "object_name": case "user_name": case "space": case "replicate": case "newid": return "varchar";
                    }
                    return "";
                case IntegerLiteral: return "int";
                case BinaryExpression b:
                    {
                        if (b.BinaryExpressionType == BinaryExpressionType.Add && IsString(b)) return "varchar";
                        string l = VarType(b.FirstExpression), r = VarType(b.SecondExpression);
                        return l == "int" && r == "int" ? "int" : l == "" || l == "int" ? r : l;
                    }
                case UnaryExpression u: return VarType(u.Expression);
                case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => VarType(w.ThenExpression)).FirstOrDefault(t => t != "") ?? "";
                case CoalesceExpression ce: return ce.Expressions.Select(VarType).FirstOrDefault(t => t != "") ?? "";
            }
            return "";
        }

        bool IsString(BinaryExpression b) => IsChar(VarType(b.FirstExpression)) || IsChar(VarType(b.SecondExpression));

        string Cast(ScalarExpression e, DataTypeReference dt, ScalarExpression style)
        {
            string target = TypeName(dt), src = VarType(e), x = R(e);
            string bt = target.Split('(')[0];
            if (IsBin(src) && (bt == "bigint" || bt == "int"))
                return bt == "bigint" ? $"('x' || lpad(encode({x}, 'hex'), 16, '0'))::bit(64)::bigint" : $"('x' || lpad(encode({x}, 'hex'), 8, '0'))::bit(32)::int";
            if (IsBin(target) && (src == "bigint" || src == "int"))
                return $"decode(lpad(to_hex({x}), {(src == "bigint" ? 16 : 8)}, '0'), 'hex')";
            if (IsChar(target) && src == "bit") return $"(CASE WHEN {x} THEN '1' WHEN NOT {x} THEN '0' END)";
            if (IsChar(target) && style is IntegerLiteral il)
            {
                var fmt = il.Value switch
                {
                    "1" => "MM/DD/YY", "101" => "MM/DD/YYYY", "102" => "YYYY.MM.DD", "103" => "DD/MM/YYYY", "104" => "DD.MM.YYYY", "110" => "MM-DD-YYYY", "111" => "YYYY/MM/DD",
                    "112" => "YYYYMMDD", "108" => "HH24:MI:SS", "120" => "YYYY-MM-DD HH24:MI:SS", "121" => "YYYY-MM-DD HH24:MI:SS.MS", "126" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS", "127" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS", "128" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
                    "23" => "YYYY-MM-DD", _ => "Mon DD YYYY HH12:MIAM"
                };
                return $"to_char({Ts(x)}, '{fmt}')";
            }
            return $"CAST({x} AS {PgType(dt)})";
        }

        /// <summary>The T-SQL type as written, lower case: int, varchar(255), decimal(10,2), varchar(max), xml...</summary>
        public static string TypeName(DataTypeReference d)
        {
            switch (d)
            {
                case SqlDataTypeReference sd:
                    var n = sd.SqlDataTypeOption.ToString().ToLowerInvariant();
                    if (sd.Parameters.Count > 0) return n + "(" + string.Join(",", sd.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value)) + ")";
                    return n == "decimal" || n == "numeric" ? n + "(18,0)" : n;
                case XmlDataTypeReference: return "xml";
                default: return d.Name.BaseIdentifier.Value.ToLowerInvariant();
            }
        }

        public static string PgType(DataTypeReference d, bool column = false)
        {
            string t = TypeName(d), b = t.Split('(')[0], arg = t.Contains('(') ? t.Substring(t.IndexOf('(')) : "";
            string coll = column ? " COLLATE ci" : "";
            switch (b)
            {
                case "int": return "integer";
                case "bigint": return "bigint";
                case "smallint": case "tinyint": return "smallint";
                case "bit": return "boolean";
                case "money": case "smallmoney": case "currency": return "numeric(19,4)";
                case "decimal": case "numeric": return "numeric" + arg;
                case "float": return "double precision";
                case "real": return "real";
                case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
                case "date": return "date";
                case "time": return "time";
                case "char": case "varchar": case "nchar": case "nvarchar":
                    return (arg == "" || arg == "(max)" ? "text" : "varchar" + arg) + coll;
                case "sysname": return "varchar(128)" + coll;
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": case "geography": case "geometry": return "bytea";
                default: return "text" + coll;
            }
        }

        // ---------------------------------------------------------------- statements

        public string Statement(TSqlStatement st, out string identity)
        {
            Prepare(st);
            identity = null;
            switch (st)
            {
                case SelectStatement sel:
                    return (sel.WithCtesAndXmlNamespaces != null ? R(sel.WithCtesAndXmlNamespaces) + " " : "") + R(sel.QueryExpression);
                case InsertStatement ins:
                    {
                        var spec = ins.InsertSpecification;
                        var target = (NamedTableReference)spec.Target;
                        var sb = new System.Text.StringBuilder("INSERT INTO " + TableName(target.SchemaObject));
                        if (spec.Columns.Count > 0) sb.Append(" (" + string.Join(", ", spec.Columns.Select(c => Col(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                        switch (spec.InsertSource)
                        {
                            case ValuesInsertSource v when v.IsDefaultValues: sb.Append(" DEFAULT VALUES"); break;
                            case ValuesInsertSource v: sb.Append(" VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(R)) + ")"))); break;
                            case SelectInsertSource si: sb.Append(' ').Append(R(si.Select)); break;
                            default: throw new SqlError(40000, "INSERT source not supported by the SQL Server stand-in");
                        }
                        cat.Identity.TryGetValue(TargetKey = Key(target.SchemaObject), out identity);
                        Target = TableName(target.SchemaObject);
                        return sb.ToString();
                    }
                case UpdateStatement up:
                    {
                        var spec = up.UpdateSpecification;
                        if (spec.FromClause != null) throw new SqlError(40000, "UPDATE ... FROM not supported by the SQL Server stand-in");
                        var sets = spec.SetClauses.Select(c => c is AssignmentSetClause a && a.Column != null
                            ? Col(a.Column.MultiPartIdentifier.Identifiers.Last().Value) + " = " + R(a.NewValue)
                            : throw new SqlError(40000, "SET clause not supported by the SQL Server stand-in"));
                        Targets(spec.Target, spec.WhereClause);
                        return "UPDATE " + Target + " SET " + string.Join(", ", sets) + Where;
                    }
                case DeleteStatement del:
                    {
                        var spec = del.DeleteSpecification;
                        if (spec.FromClause != null) throw new SqlError(40000, "DELETE ... FROM not supported by the SQL Server stand-in");
                        Targets(spec.Target, spec.WhereClause);
                        return "DELETE FROM " + Target + Where;
                    }
            }
            throw new SqlError(40000, "Statement not supported by the SQL Server stand-in: " + st.GetType().Name);
        }

        /// <summary>Target of an INSERT/UPDATE/DELETE: quoted name (with alias), lower-case key, WHERE clause.</summary>
        public string Target, TargetKey, Where = "";

        void Targets(TableReference t, WhereClause w)
        {
            Target = R(t);
            if (t is NamedTableReference nt) TargetKey = Key(nt.SchemaObject);
            if (w != null) Where = " " + R(w);
        }

        static string Key(SchemaObjectName so) => (so.SchemaIdentifier != null && !so.SchemaIdentifier.Value.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? so.SchemaIdentifier.Value.ToLowerInvariant() + "." : "") + so.BaseIdentifier.Value.ToLowerInvariant();

        /// <summary>Column names as the T-SQL select list writes them; under a * the stored names, aliases as written.</summary>
        public string[] ResultNames(SelectStatement sel, string[] pgNames)
        {
            var written = new Dictionary<string, string>();
            foreach (var tok in sel.ScriptTokenStream.Skip(sel.FirstTokenIndex).Take(sel.LastTokenIndex - sel.FirstTokenIndex + 1))
                if (tok.TokenType == TSqlTokenType.Identifier || tok.TokenType == TSqlTokenType.QuotedIdentifier) written.TryAdd(tok.Text.Trim('[', ']', '"').ToLowerInvariant(), tok.Text.Trim('[', ']', '"'));
            return Names(sel) is string[] n && n.Length == pgNames.Length ? n
                : pgNames.Select(p => cat.AllColumns.ContainsKey(p.ToLowerInvariant()) || !written.TryGetValue(p, out var w) ? p : w).ToArray();
        }

        static string[] Names(SelectStatement sel)
        {
            var q = sel.QueryExpression;
            while (q is BinaryQueryExpression bq) q = bq.FirstQueryExpression;
            while (q is QueryParenthesisExpression qp) q = qp.QueryExpression;
            if (!(q is QuerySpecification spec) || spec.SelectElements.Any(e => !(e is SelectScalarExpression))) return null;
            return spec.SelectElements.Cast<SelectScalarExpression>().Select(e => e.ColumnName?.Value
                ?? (e.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null ? c.MultiPartIdentifier.Identifiers.Last().Value : "")).ToArray();
        }

        // ---------------------------------------------------------------- DDL

        string ColumnDef(ColumnDefinition c)
        {
            var sb = new System.Text.StringBuilder(Quote(c.ColumnIdentifier.Value) + " " + PgType(c.DataType, true));
            if (c.IdentityOptions != null)
                sb.Append($" GENERATED BY DEFAULT AS IDENTITY (START WITH {(c.IdentityOptions.IdentitySeed != null ? Plain(c.IdentityOptions.IdentitySeed) : "1")} INCREMENT BY {(c.IdentityOptions.IdentityIncrement != null ? Plain(c.IdentityOptions.IdentityIncrement) : "1")})");
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT " + R(c.DefaultConstraint.Expression));
            foreach (var k in c.Constraints)
                switch (k)
                {
                    case NullableConstraintDefinition n: sb.Append(n.Nullable ? " NULL" : " NOT NULL"); break;
                    case DefaultConstraintDefinition d: sb.Append(" DEFAULT " + R(d.Expression)); break;
                    default: sb.Append(' ').Append(ConstraintDef(k)); break;
                }
            return sb.ToString();
        }

        string ConstraintDef(ConstraintDefinition k)
        {
            string name = k.ConstraintIdentifier != null ? "CONSTRAINT " + Quote(k.ConstraintIdentifier.Value) + " " : "";
            string list(IEnumerable<string> l) => "(" + string.Join(", ", l) + ")";
            switch (k)
            {
                case UniqueConstraintDefinition u:
                    return name + (u.IsPrimaryKey ? "PRIMARY KEY" : "UNIQUE") + (u.Columns.Count > 0 ? " " + list(u.Columns.Select(c => Col(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) : "");
                case ForeignKeyConstraintDefinition f:
                    return name + (f.Columns.Count > 0 ? "FOREIGN KEY " + list(f.Columns.Select(c => Col(c.Value))) + " " : "") + "REFERENCES " + TableName(f.ReferenceTableName)
                        + (f.ReferencedTableColumns.Count > 0 ? " " + list(f.ReferencedTableColumns.Select(c => Id(c.Value))) : "")
                        + (f.DeleteAction == DeleteUpdateAction.Cascade ? " ON DELETE CASCADE" : "");
                case CheckConstraintDefinition ch: return name + "CHECK (" + R(ch.CheckCondition) + ")";
            }
            throw new SqlError(40000, "Constraint not supported by the SQL Server stand-in: " + k.GetType().Name);
        }

        public static string Raw(TSqlFragment f) => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));

        static string Literal(string v) => "'" + v.Replace("'", "''") + "'";

        string Comment(string table, ColumnDefinition c) => $"COMMENT ON COLUMN {table}.{Quote(c.ColumnIdentifier.Value)} IS {Literal(TypeName(c.DataType))}";

        /// <summary>Tables whose columns a DDL statement changed; whether it changed triggers.</summary>
        public readonly List<string> ChangedTables = new List<string>();
        public bool TriggersChanged;

        /// <summary>PostgreSQL statements for a T-SQL DDL statement; null when the statement is not DDL the stand-in knows.</summary>
        public List<string> Ddl(TSqlStatement st)
        {
            Prepare(st);
            var l = new List<string>();
            switch (st)
            {
                case CreateTableStatement ct:
                    {
                        string t = TableName(ct.SchemaObjectName); ChangedTables.Add(Catalog.Unquote(t));
                        foreach (var c in ct.Definition.ColumnDefinitions) cols[c.ColumnIdentifier.Value.ToLowerInvariant()] = c.ColumnIdentifier.Value;
                        var parts = ct.Definition.ColumnDefinitions.Select(ColumnDef).Concat(ct.Definition.TableConstraints.Select(ConstraintDef));
                        l.Add($"CREATE TABLE {t} ({string.Join(", ", parts)})");
                        l.AddRange(ct.Definition.ColumnDefinitions.Select(c => Comment(t, c)));
                        return l;
                    }
                case AlterTableAddTableElementStatement add:
                    {
                        string t = TableName(add.SchemaObjectName); ChangedTables.Add(Catalog.Unquote(t));
                        foreach (var c in add.Definition.ColumnDefinitions) cols[c.ColumnIdentifier.Value.ToLowerInvariant()] = c.ColumnIdentifier.Value;
                        foreach (var c in add.Definition.ColumnDefinitions) { l.Add($"ALTER TABLE {t} ADD COLUMN {ColumnDef(c)}"); l.Add(Comment(t, c)); }
                        foreach (var k in add.Definition.TableConstraints)
                            l.Add(k is DefaultConstraintDefinition d
                                ? $"ALTER TABLE {t} ALTER COLUMN {Col(d.Column.Value)} SET DEFAULT {R(d.Expression)}"
                                : $"ALTER TABLE {t} ADD {ConstraintDef(k)}" + (k is ForeignKeyConstraintDefinition && add.ExistingRowsCheckEnforcement == ConstraintEnforcement.NoCheck ? " NOT VALID" : ""));
                        return l;
                    }
                case AlterTableAlterColumnStatement ac when ac.DataType != null:
                    {
                        string t = TableName(ac.SchemaObjectName), c = Col(ac.ColumnIdentifier.Value), type = PgType(ac.DataType, true);
                        ChangedTables.Add(Catalog.Unquote(t));
                        l.Add($"ALTER TABLE {t} ALTER COLUMN {c} TYPE {type} USING {c}::{type.Replace(" COLLATE ci", "")}");
                        l.Add($"COMMENT ON COLUMN {t}.{c} IS {Literal(TypeName(ac.DataType))}");
                        return l;
                    }
                case AlterTableDropTableElementStatement dr:
                    {
                        string t = TableName(dr.SchemaObjectName); ChangedTables.Add(Catalog.Unquote(t));
                        foreach (var e in dr.AlterTableDropTableElements)
                            l.Add($"ALTER TABLE {t} DROP {(e.TableElementType == TableElementType.Column ? "COLUMN " + Col(e.Name.Value) : "CONSTRAINT " + Quote(e.Name.Value))}");
                        return l;
                    }
                case CreateIndexStatement ci:
                    {
                        string t = TableName(ci.OnName), idx = Quote(Catalog.Unquote(t) + "$" + ci.Name.Value);
                        var c = ci.Columns.Select(x => Col(x.Column.MultiPartIdentifier.Identifiers.Last().Value) + (x.SortOrder == SortOrder.Descending ? " DESC" : ""));
                        l.Add($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {idx} ON {t} ({string.Join(", ", c)})"
                            + (ci.IncludeColumns.Count > 0 ? " INCLUDE (" + string.Join(", ", ci.IncludeColumns.Select(x => Col(x.MultiPartIdentifier.Identifiers.Last().Value))) + ")" : "")
                            + (ci.FilterPredicate != null ? " WHERE " + R(ci.FilterPredicate) : ""));
                        return l;
                    }
                case DropIndexStatement di:
                    foreach (var c in di.DropIndexClauses)
                        if (c is DropIndexClause d) l.Add($"DROP INDEX {Quote(Catalog.Unquote(TableName(d.Object)) + "$" + d.Index.Value)}");
                        else if (c is BackwardsCompatibleDropIndexClause b) l.Add($"DROP INDEX {Quote(Catalog.Unquote(Id(b.Index.SchemaIdentifier.Value)) + "$" + b.Index.BaseIdentifier.Value)}");
                    return l;
                case AlterIndexStatement ai when ai.AlterIndexType == AlterIndexType.Rebuild || ai.AlterIndexType == AlterIndexType.Reorganize:
                    l.Add($"REINDEX INDEX {Quote(Catalog.Unquote(TableName(ai.OnName)) + "$" + ai.Name.Value)}");
                    return l;
                case DropTableStatement dt:
                    l.Add("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + string.Join(", ", dt.Objects.Select(TableName)));
                    ChangedTables.AddRange(dt.Objects.Select(o => Catalog.Unquote(TableName(o))));
                    return l;
                case CreateTriggerStatement tr:
                    TriggersChanged = true;
                    l.Add($"INSERT INTO _tsql_module (name, kind, parent, body) VALUES ({Literal(tr.Name.BaseIdentifier.Value)}, 'TR', {Literal(tr.TriggerObject.Name.BaseIdentifier.Value)}, {Literal(Raw(tr))})");
                    return l;
                case CreateProcedureStatement pr when pr.MethodSpecifier != null:
                    throw new SqlError(6528, $"Assembly '{pr.MethodSpecifier.AssemblyName.Value}' was not found in the SQL catalog of database '{s.DbName}'.");
                case CreateProcedureStatement pr:
                    l.Add($"INSERT INTO _tsql_module (name, kind, body) VALUES ({Literal(pr.ProcedureReference.Name.BaseIdentifier.Value)}, 'P', {Literal(Raw(pr))})");
                    return l;
                case DropTriggerStatement dtr:
                    TriggersChanged = true;
                    l.AddRange(dtr.Objects.Select(o => $"DELETE FROM _tsql_module WHERE kind = 'TR' AND name = {Literal(o.BaseIdentifier.Value)}"));
                    return l;
                case DropProcedureStatement dp:
                    l.AddRange(dp.Objects.Select(o => $"DELETE FROM _tsql_module WHERE kind = 'P' AND name = {Literal(o.BaseIdentifier.Value)}"));
                    return l;
                case AlterTableRebuildStatement: case AlterTableTriggerModificationStatement: case AlterTableSetStatement: case AlterDatabaseStatement: case DbccStatement:
                case CreateUserStatement: case AlterRoleStatement: case CreateTypeTableStatement: case DropTypeStatement:
                    return l;
            }
            return null;
        }
    }
}
