// Stands in for Microsoft SQL Server's batch execution: runs T-SQL batches and RPC calls (sp_executesql) statement
// by statement, keeps variables, @@ROWCOUNT, SCOPE_IDENTITY and transactions, and runs each statement on PostgreSQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class SqlError : Exception
    {
        public int Number, Severity;
        public SqlError(int number, string message, int severity = 16) : base(message) { Number = number; Severity = severity; }
    }

    sealed class Var { public string Type; public object Value; }

    sealed class ReturnSignal : Exception { public int Value; }
    sealed class AbortBatch : Exception { }

    sealed partial class Session
    {
        TdsWriter w;
        NpgsqlConnection pg;
        public Catalog Cat;
        string dbName;
        public string DbName => dbName;
        NpgsqlTransaction tx;
        int tranCount; long txId;
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>();
        public long RowCount; public decimal? ScopeIdentity, LastIdentity; public int LastError;
        bool xactAbort, inProc;
        int tryDepth; public (int number, string message)? Caught;
        static readonly bool Log = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SQLSTANDIN_LOG"));

        public int TranCount => tranCount;
        readonly List<string> ddlTables = new List<string>(); bool ddlTriggers;

        /// <summary>Names changed by DDL; inside a transaction they are marked again when it ends (other sessions see them then).</summary>
        void Changed(List<string> tables, bool triggers)
        {
            Cat.Changed(tables, triggers);
            if (tx != null) { if (tables != null) ddlTables.AddRange(tables); ddlTriggers |= triggers; }
        }

        void TranEnded() { if (ddlTables.Count > 0 || ddlTriggers) Cat.Changed(ddlTables.ToList(), ddlTriggers); ddlTables.Clear(); ddlTriggers = false; }
        public void FreshCatalog() => Cat.Fresh(pg, tx);

        void UseDatabase(string name)
        {
            var cat = Catalog.Open(name);
            var c = new NpgsqlConnection(Program.PgBase + ";Database=" + cat.PgName + ";Enlist=false");
            c.Open();
            pg?.Dispose(); pg = c; dbName = name; Cat = cat;
        }

        // ---------------------------------------------------------------- transactions

        void BeginTran()
        {
            if (tranCount++ > 0) return;
            tx = pg.BeginTransaction(); txId++;
            w.EnvChangeBytes(8, BitConverter.GetBytes(txId), new byte[0]);
        }

        void CommitTran()
        {
            if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--tranCount > 0) return;
            var t = tx; tx = null; t.Commit();
            TranEnded();
            w.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(txId));
        }

        void RollbackTran()
        {
            if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0; var t = tx; tx = null;
            try { t.Rollback(); } catch (Exception) { }
            TranEnded();
            w.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(txId));
        }

        /// <summary>A pooled connection handed out again: back to a fresh session (sp_reset_connection).</summary>
        void ResetConnection()
        {
            if (tranCount > 0) { tranCount = 0; var t = tx; tx = null; try { t.Rollback(); } catch (Exception) { } }
            xactAbort = false; LastIdentity = null;
            Exec("SELECT set_config('mssql.context_info', '', false)");
        }

        // ---------------------------------------------------------------- errors

        (int number, string message, int severity) ErrorInfo(Exception e)
        {
            if (e is SqlError se) return (se.Number, se.Message, se.Severity);
            if (e is PostgresException pe) { var (n, m) = MapError(pe); return (n, m, 16); }
            if (!(e is NpgsqlException)) Console.Error.WriteLine(e);
            return (50000, e.Message, 16);
        }

        void ReportError(Exception e)
        {
            var (number, msg, sev) = ErrorInfo(e);
            LastError = number;
            w.Message(true, number, 1, sev, msg);
        }

        (int, string) MapError(PostgresException pe)
        {
            string obj = "dbo." + pe.TableName, key = pe.Detail ?? "";
            int i = key.IndexOf(")=(");
            if (i > 0) key = key.Substring(i + 2, key.LastIndexOf(')') - i - 1);
            var quoted = System.Text.RegularExpressions.Regex.Match(pe.MessageText, "\"([^\"]*)\"").Groups[1].Value;
            switch (pe.SqlState)
            {
                case "23505":
                    bool isConstraint;
                    using (var c = new NpgsqlCommand("SELECT count(*) FROM pg_constraint WHERE conname = @n", pg))
                    { c.Parameters.AddWithValue("n", pe.ConstraintName ?? ""); isConstraint = (long)c.ExecuteScalar() > 0; }
                    return isConstraint
                        ? (2627, $"Violation of {((pe.ConstraintName ?? "").StartsWith("PK", StringComparison.OrdinalIgnoreCase) ? "PRIMARY KEY" : "UNIQUE KEY")} constraint '{pe.ConstraintName}'. Cannot insert duplicate key in object '{obj}'. The duplicate key value is {key}.")
                        : (2601, $"Cannot insert duplicate key row in object '{obj}' with unique index '{Catalog.IndexDisplayName(pe.ConstraintName)}'. The duplicate key value is {key}.");
                case "40P01": return (1205, $"Transaction (Process ID {Spid}) was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.");
                case "23503": return (547, $"The statement conflicted with the FOREIGN KEY constraint \"{pe.ConstraintName}\". The conflict occurred in database \"{dbName}\", table \"{obj}\".");
                case "23502": return (515, $"Cannot insert the value NULL into column '{pe.ColumnName}', table '{dbName}.{obj}'; column does not allow nulls. INSERT fails.");
                case "23514": return (547, $"The statement conflicted with the CHECK constraint \"{pe.ConstraintName}\". The conflict occurred in database \"{dbName}\", table \"{obj}\".");
                case "42P01": return (208, $"Invalid object name '{quoted}'.");
                case "42703": return (207, $"Invalid column name '{quoted}'.");
                case "42P07": case "42710": return (2714, $"There is already an object named '{quoted}' in the database.");
                case "42701": return (2705, $"Column names in each table must be unique. Column name '{quoted}' in table 'dbo.{pe.TableName}' is specified more than once.");
                case "22001": return (8152, "String or binary data would be truncated.");
                case "22003": return (8115, "Arithmetic overflow error. " + pe.MessageText);
                case "22012": return (8134, "Divide by zero error encountered.");
                case "3D000": return (911, "Database does not exist. " + pe.MessageText);
                default: return (50000, pe.MessageText);
            }
        }

        // ---------------------------------------------------------------- requests

        static TSqlFragment Parse(string sql)
        {
            var parser = new TSql160Parser(true);
            var f = parser.Parse(new StringReader(sql), out var errors);
            if (errors.Count > 0) throw new SqlError(102, $"Incorrect syntax near line {errors[0].Line}: {errors[0].Message}", 15);
            return f;
        }

        void Batch(string sql)
        {
            if (Log) Console.WriteLine($"[{Spid}] BATCH {sql}");
            Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase); ScopeIdentity = null;
            RunScript(sql);
            w.Done(0xFD, 0, 0);
        }

        void RunScript(string sql)
        {
            try
            {
                var script = (TSqlScript)Parse(sql);
                foreach (var b in script.Batches) foreach (var st in b.Statements) RunOne(st);
            }
            catch (AbortBatch) { }
            catch (ReturnSignal) { }
            catch (Exception e) { ReportError(e); w.Done(inProc ? 0xFF : 0xFD, 3, 0); }
        }

        void Rpc(TdsReader r)
        {
            int n = r.U16();
            string proc = n == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : new string(Enumerable.Range(0, n).Select(_ => (char)r.U16()).ToArray());
            r.U16();
            var args = new List<(string name, bool output, string type, object value)>();
            while (r.More)
            {
                int peek = r.B(); if (peek == 0x80 || peek == 0xFF) break; r.Pos--;
                string name = r.BVarChar(); int status = r.B();
                object v = r.TypedValue(out var type);
                args.Add((name, (status & 1) != 0, type, v));
            }
            if (Log) Console.WriteLine($"[{Spid}] RPC {proc} " + string.Join(", ", args.Select(a => a.name + "=" + a.value)));
            Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            inProc = true;
            int status2 = 0, retval = 0; ScopeIdentity = null;
            try
            {
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var a in args.Skip(2)) Vars[a.name] = new Var { Type = a.type, Value = a.value };
                    RunScript((string)args[0].value);
                }
                else
                {
                    retval = CallProc(proc, args.Select(a => (a.name, a.output, a.value)).ToList(), out var outs);
                    foreach (var a in args) if (a.output && outs.TryGetValue(a.name, out var ov)) Vars[a.name] = ov;
                }
            }
            catch (Exception e) { ReportError(e); status2 = 2; }
            finally { inProc = false; }
            w.B(0x79); w.U32(retval);
            int ord = 0;
            foreach (var a in args)
            {
                ord++;
                if (!a.output || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && ord <= 2) continue;
                var v = Vars.TryGetValue(a.name, out var vv) ? vv.Value : a.value;
                var st = ResultType(a.type, v, out int scale, out bool max);
                w.B(0xAC); w.U16(ord - 1); w.BVarChar(a.name); w.B(1); w.U32(0); w.U16(1);
                w.TypeInfo(st, scale, max); w.Value(st, v, scale, max);
            }
            w.Done(0xFE, status2, 0);
        }

        // ---------------------------------------------------------------- statements

        void RunList(StatementList list) { foreach (var s in list.Statements) RunOne(s); }

        void RunOne(TSqlStatement s)
        {
            try { Run(s); }
            catch (ReturnSignal) { throw; }
            catch (AbortBatch) { throw; }
            catch (Exception e) when (tryDepth > 0) { var (n, m, _) = ErrorInfo(e); Caught = (n, m); throw; }
            catch (Exception e)
            {
                ReportError(e);
                w.Done(inProc ? 0xFF : 0xFD, 3, 0);
                if (Log || !(e is PostgresException || e is SqlError)) Console.Error.WriteLine($"[{Spid}] error in: {Translator.Raw(s)}\n  {e.Message}");
                bool deadlock = e is PostgresException pe && pe.SqlState == "40P01";
                if ((xactAbort || deadlock) && tranCount > 0) RollbackTran();
                if (xactAbort || deadlock || e is SqlError { Severity: 15 }) throw new AbortBatch();
            }
        }


        void Run(TSqlStatement s)
        {
            switch (s)
            {
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations)
                        if (e.Value != null || !Vars.ContainsKey(e.VariableName.Value))
                            Vars[e.VariableName.Value] = new Var { Type = Translator.TypeName(e.DataType), Value = e.Value == null ? null : Convert(Eval(e.Value), Translator.TypeName(e.DataType)) };
                    break;
                case SetVariableStatement sv:
                    {
                        var v = Vars.TryGetValue(sv.Variable.Name, out var x) ? x : throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".");
                        v.Value = Convert(Eval(sv.Expression), v.Type);
                        break;
                    }
                case PredicateSetStatement ps:
                    if ((ps.Options & SetOptions.XactAbort) != 0) xactAbort = ps.IsOn;
                    break;
                case SetCommandStatement sc:
                    foreach (var c in sc.Commands)
                        if (c is GeneralSetCommand g && g.CommandType == GeneralSetCommandType.ContextInfo)
                        {
                            var bytes = Eval(g.Parameter) as byte[] ?? new byte[0];
                            Exec("SELECT set_config('mssql.context_info', @ci, false)", new NpgsqlParameter("ci", System.Convert.ToHexString(bytes)));
                        }
                    break;
                case SetIdentityInsertStatement si:
                    {
                        var t = new Translator(this).TableName(si.Table);
                        if (Cat.Identity.TryGetValue(Catalog.Unquote(t).ToLowerInvariant(), out var col))
                            Exec($"SELECT setval(pg_get_serial_sequence('{t.Replace("'", "''")}', '{col}'), coalesce((SELECT max(\"{col}\") FROM {t}), 0) + 1, false)");
                        break;
                    }
                case PrintStatement pr: w.Message(false, 0, 1, 0, System.Convert.ToString(Eval(pr.Expression), CultureInfo.InvariantCulture) ?? ""); break;
                case SetTransactionIsolationLevelStatement: case SetRowCountStatement: case SetErrorLevelStatement:
                    break;
                case BeginEndBlockStatement be: RunList(be.StatementList); break;
                case TryCatchStatement tc:
                    {
                        bool failed = false; tryDepth++;
                        try { RunList(tc.TryStatements); }
                        catch (Exception e) when (!(e is ReturnSignal || e is AbortBatch)) { failed = true; }
                        finally { tryDepth--; }
                        if (failed) RunList(tc.CatchStatements);
                        break;
                    }
                case IfStatement i:
                    if (EvalBool(i.Predicate)) RunOne(i.ThenStatement);
                    else if (i.ElseStatement != null) RunOne(i.ElseStatement);
                    break;
                case WhileStatement wh:
                    while (EvalBool(wh.Predicate)) RunOne(wh.Statement);
                    break;
                case BeginTransactionStatement: BeginTran(); break;
                case CommitTransactionStatement: CommitTran(); break;
                case RollbackTransactionStatement: RollbackTran(); break;
                case ReturnStatement rs: throw new ReturnSignal { Value = rs.Expression == null ? 0 : System.Convert.ToInt32(Eval(rs.Expression)) };
                case ExecuteStatement ex when ex.ExecuteSpecification.ExecutableEntity is ExecutableProcedureReference pr:
                    {
                        var args = pr.Parameters.Select(p => (p.Variable?.Name, p.IsOutput, Eval(p.ParameterValue))).ToList();
                        int rc = CallProc(pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value, args, out var outs);
                        foreach (var p in pr.Parameters)
                            if (p.IsOutput && p.ParameterValue is VariableReference target && outs.TryGetValue(p.Variable?.Name ?? "", out var ov) && Vars.TryGetValue(target.Name, out var tv))
                                tv.Value = Convert(ov.Value, tv.Type);
                        if (ex.ExecuteSpecification.Variable != null) Vars[ex.ExecuteSpecification.Variable.Name].Value = rc;
                        w.B(0x79); w.U32(rc); w.Done(0xFE, 1, 0);
                        break;
                    }
                case RaiseErrorStatement re:
                    {
                        var msg = Eval(re.FirstParameter) is string str ? str : "";
                        int sev = System.Convert.ToInt32(Eval(re.SecondParameter));
                        var parts = re.OptionalParameters.Select(Eval).ToArray(); int k = 0;
                        msg = System.Text.RegularExpressions.Regex.Replace(msg, "%[-+ 0#]*[0-9]*[a-zA-Z]+", m => k < parts.Length ? System.Convert.ToString(parts[k++], CultureInfo.InvariantCulture) : m.Value);
                        LastError = 50000;
                        w.Message(sev > 10, 50000, System.Convert.ToInt32(Eval(re.ThirdParameter)), sev, msg);
                        break;
                    }
                case ExecuteStatement ex when ex.ExecuteSpecification.ExecutableEntity is ExecutableStringList sl:
                    {
                        var text = string.Concat(sl.Strings.Select(x => System.Convert.ToString(Eval(x), CultureInfo.InvariantCulture)));
                        var saved = Vars; Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                        try { RunScript(text); } finally { Vars = saved; }
                        break;
                    }
                case CreateDatabaseStatement cd:
                    Catalog.Open(cd.DatabaseName.Value, create: true);
                    break;
                case UseStatement u: UseDatabase(u.DatabaseName.Value); w.EnvChange(1, dbName, dbName); break;
                case SelectStatement sel: Select(sel); break;
                case DeclareCursorStatement dc: cursorQueries[dc.Name.Value] = dc.CursorDefinition.Select; break;
                case OpenCursorStatement oc: cursors[oc.Cursor.Name.Value] = (Rows(cursorQueries[oc.Cursor.Name.Value], out _, out _), 0); break;
                case FetchCursorStatement fc:
                    {
                        var (rows, pos) = cursors.TryGetValue(fc.Cursor.Name.Value, out var cu) ? cu : throw new SqlError(16916, $"A cursor with the name '{fc.Cursor.Name.Value}' does not exist.");
                        FetchStatus = pos < rows.Count ? 0 : -1;
                        if (FetchStatus == 0)
                            for (int i = 0; i < fc.IntoVariables.Count; i++) { var v = Vars[fc.IntoVariables[i].Name]; v.Value = Convert(rows[pos][i] is DBNull ? null : rows[pos][i], v.Type); }
                        cursors[fc.Cursor.Name.Value] = (rows, pos + 1);
                        break;
                    }
                case CloseCursorStatement: break;
                case DeallocateCursorStatement dl: cursors.Remove(dl.Cursor.Name.Value); cursorQueries.Remove(dl.Cursor.Name.Value); break;
                case InsertStatement or UpdateStatement or DeleteStatement: Dml(s); break;
                default:
                    {
                        var t = new Translator(this);
                        var ddl = t.Ddl(s) ?? throw new SqlError(40000, "Statement not supported by the SQL Server stand-in: " + s.GetType().Name);
                        if (ddl.Count > 0) Exec(string.Join(";\n", ddl));
                        if (t.ChangedTables.Count > 0 || t.TriggersChanged) Changed(t.ChangedTables, t.TriggersChanged);
                        break;
                    }
            }
        }

        /// <summary>Runs a T-SQL stored procedure kept by the stand-in; returns its RETURN value.</summary>
        int CallProc(string name, List<(string name, bool output, object value)> args, out Dictionary<string, Var> vars)
        {
            if (name.Equals("sp_rename", StringComparison.OrdinalIgnoreCase))
            {
                var parts = System.Convert.ToString(args[0].value).Split('.').Select(x => x.Trim('[', ']')).ToArray(); var to = System.Convert.ToString(args[1].value);
                FreshCatalog();
                string rel(string n) => "\"" + (Cat.Relations.TryGetValue(n.ToLowerInvariant(), out var r) ? r : n) + "\"";
                if (parts.Length >= 2 && Cat.Columns.TryGetValue(parts[^2].ToLowerInvariant(), out var cols) && cols.TryGetValue(parts[^1].ToLowerInvariant(), out var col))
                    Exec($"ALTER TABLE {rel(parts[^2])} RENAME COLUMN \"{col}\" TO \"{to}\"");
                else Exec($"ALTER TABLE {rel(parts[^1])} RENAME TO \"{to}\"");
                Changed(parts.Length >= 2 && Cat.Columns.ContainsKey(parts[^2].ToLowerInvariant()) ? new List<string> { Catalog.Unquote(rel(parts[^2])) } : new List<string> { Catalog.Unquote(rel(parts[^1])), to }, false);
                vars = new Dictionary<string, Var>();
                return 0;
            }
            string body = Guard(() =>
            {
                using var c = new NpgsqlCommand("SELECT body FROM _tsql_module WHERE kind = 'P' AND name = @n", pg, tx);
                c.Parameters.AddWithValue("n", name);
                return c.ExecuteScalar() as string;
            }) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            var proc = (CreateProcedureStatement)((TSqlScript)Parse(body)).Batches[0].Statements[0];
            vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < proc.Parameters.Count; i++)
            {
                var p = proc.Parameters[i]; string type = Translator.TypeName(p.DataType);
                int k = args.FindIndex(a => string.Equals(a.name, p.VariableName.Value, StringComparison.OrdinalIgnoreCase));
                if (k < 0 && i < args.Count && args[i].name == null) k = i;
                if (k < 0 && p.Value == null) throw new SqlError(201, $"Procedure or function '{name}' expects parameter '{p.VariableName.Value}', which was not supplied.");
                vars[p.VariableName.Value] = new Var { Type = type, Value = Convert(k >= 0 ? args[k].value : Eval(p.Value), type) };
            }
            var (saved, scope, proc0, cur) = (Vars, ScopeIdentity, inProc, cursors);
            Vars = vars; ScopeIdentity = null; inProc = true; cursors = new Dictionary<string, (List<object[]>, int)>(StringComparer.OrdinalIgnoreCase);
            try { foreach (var st in proc.StatementList.Statements) RunOne(st); return 0; }
            catch (ReturnSignal r) { return r.Value; }
            finally { (Vars, ScopeIdentity, inProc, cursors) = (saved, scope, proc0, cur); }
        }

        // ---------------------------------------------------------------- running on PostgreSQL

        NpgsqlCommand Command(string sql, IEnumerable<string> vars)
        {
            if (Log) Console.WriteLine($"[{Spid}]   PG {sql}");
            var c = new NpgsqlCommand(sql, pg, tx);
            foreach (var name in vars.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                if (!Vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
                c.Parameters.Add(new NpgsqlParameter(Translator.ParamName(name), PgType(v.Type)) { Value = PgValue(v) });
            }
            return c;
        }

        /// <summary>Runs work inside a savepoint when a transaction is open, so a failed statement leaves it usable.</summary>
        T Guard<T>(Func<T> f)
        {
            if (tx == null) return f();
            tx.Save("stmt");
            try { var r = f(); tx.Release("stmt"); return r; }
            catch (PostgresException e) when (e.SqlState != "40P01") { tx.Rollback("stmt"); throw; }
        }

        void Exec(string sql, params NpgsqlParameter[] ps)
        {
            Guard(() => { using var c = new NpgsqlCommand(sql, pg, tx); c.Parameters.AddRange(ps); if (Log) Console.WriteLine($"[{Spid}]   PG {sql}"); return c.ExecuteNonQuery(); });
        }

        object Eval(ScalarExpression e)
        {
            switch (e)
            {
                case null: return null;
                case NullLiteral: return null;
                case IntegerLiteral i: return int.TryParse(i.Value, out var iv) ? iv : (object)long.Parse(i.Value);
                case StringLiteral s: return s.Value;
                case VariableReference v: return Vars.TryGetValue(v.Name, out var x) ? x.Value : throw new SqlError(137, $"Must declare the scalar variable \"{v.Name}\".");
            }
            var t = new Translator(this);
            var sql = "SELECT " + t.Render(e);
            return Guard(() => { using var c = Command(sql, t.UsedVars); var r = c.ExecuteScalar(); return r is DBNull ? null : r; });
        }

        bool EvalBool(BooleanExpression b)
        {
            var t = new Translator(this);
            var sql = "SELECT CASE WHEN " + t.Render(b) + " THEN 1 ELSE 0 END";
            return Guard(() => { using var c = Command(sql, t.UsedVars); return System.Convert.ToInt32(c.ExecuteScalar()) == 1; });
        }

        void Dml(TSqlStatement s)
        {
            var t = new Translator(this);
            string sql = t.Statement(s, out string identity);
            var action = s is InsertStatement ? TriggerActionType.Insert : s is UpdateStatement ? TriggerActionType.Update : TriggerActionType.Delete;
            var triggers = t.TargetKey != null && Cat.Triggers.TryGetValue(t.TargetKey, out var all) ? all.Where(x => x.TriggerActions.Any(a => a.TriggerActionType == action)).ToList() : null;
            string returning = identity != null ? "\"" + identity + "\"" : "NULL";
            if (triggers?.Count > 0)
            {
                string table = t.Target.Split(' ')[0];
                Exec($"DROP TABLE IF EXISTS pg_temp.inserted; DROP TABLE IF EXISTS pg_temp.deleted; CREATE TEMP TABLE inserted AS SELECT * FROM {table} LIMIT 0; CREATE TEMP TABLE deleted AS SELECT * FROM {table} LIMIT 0");
                if (action == TriggerActionType.Update) Guard(() => { using var c = Command($"INSERT INTO deleted SELECT {table}.* FROM {t.Target}{t.Where}", t.UsedVars); return c.ExecuteNonQuery(); });
                sql = $"WITH x AS ({sql} RETURNING *), y AS (INSERT INTO {(action == TriggerActionType.Delete ? "deleted" : "inserted")} SELECT * FROM x) SELECT {returning} FROM x";
            }
            else if (identity != null) sql += " RETURNING " + returning;
            bool rows = identity != null || triggers?.Count > 0;
            long n = Guard(() =>
            {
                using var c = Command(sql, t.UsedVars);
                if (!rows) return (long)c.ExecuteNonQuery();
                long count = 0; object last = null;
                using (var rd = c.ExecuteReader()) while (rd.Read()) { count++; last = rd.GetValue(0); }
                if (last != null && !(last is DBNull)) { ScopeIdentity = LastIdentity = System.Convert.ToDecimal(last); }
                return count;
            });
            if (triggers?.Count > 0) FireTriggers(triggers);
            RowCount = n; LastError = 0;
            w.Done(inProc ? 0xFF : 0xFD, 0x11, n, 0xC3);
        }

        /// <summary>Runs AFTER triggers with the temp tables inserted/deleted in place, in their own variable scope.</summary>
        void FireTriggers(List<CreateTriggerStatement> triggers)
        {
            var (vars, cur, scope, proc) = (Vars, cursors, ScopeIdentity, inProc);
            inProc = true;
            try
            {
                foreach (var tr in triggers)
                {
                    Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase); cursors = new Dictionary<string, (List<object[]>, int)>(StringComparer.OrdinalIgnoreCase);
                    try { foreach (var st in tr.StatementList.Statements) RunOne(st); } catch (ReturnSignal) { }
                }
            }
            finally { (Vars, cursors, ScopeIdentity, inProc) = (vars, cur, scope, proc); }
        }

        Dictionary<string, (List<object[]> rows, int pos)> cursors = new Dictionary<string, (List<object[]>, int)>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, SelectStatement> cursorQueries = new Dictionary<string, SelectStatement>(StringComparer.OrdinalIgnoreCase);
        public int FetchStatus = -1;

        List<object[]> Rows(SelectStatement s, out string[] names, out string[] types)
        {
            var t = new Translator(this);
            string sql = t.Statement(s, out _);
            var rows = new List<object[]>(); string[] n = null, ty = null;
            Guard(() =>
            {
                using var c = Command(sql, t.UsedVars);
                using var rd = c.ExecuteReader();
                n = Enumerable.Range(0, rd.FieldCount).Select(rd.GetName).ToArray();
                ty = Enumerable.Range(0, rd.FieldCount).Select(rd.GetDataTypeName).ToArray();
                while (rd.Read()) { var row = new object[rd.FieldCount]; rd.GetValues(row); rows.Add(row); }
                return 0;
            });
            names = n; types = ty;
            return rows;
        }

        void Select(SelectStatement s)
        {
            var assign = (s.QueryExpression as QuerySpecification)?.SelectElements.OfType<SelectSetVariable>().ToList();
            var rows = Rows(s, out var pgNames, out var pgTypes);
            var t = new Translator(this);
            RowCount = rows.Count; LastError = 0;
            if (assign != null && assign.Count > 0)
            {
                if (rows.Count > 0)
                    for (int i = 0; i < assign.Count; i++)
                    {
                        var v = Vars.TryGetValue(assign[i].Variable.Name, out var x) ? x : throw new SqlError(137, $"Must declare the scalar variable \"{assign[i].Variable.Name}\".");
                        var val = rows[^1][i];
                        v.Value = Convert(val is DBNull ? null : val, v.Type);
                    }
                return;
            }
            SendRows(t.ResultNames(s, pgNames), pgTypes, rows);
            w.Done(inProc ? 0xFF : 0xFD, 0x11, rows.Count);
        }

        void SendRows(string[] names, string[] pgTypes, List<object[]> rows)
        {
            int n = names.Length;
            var types = new SqlType[n]; var scales = new int[n]; var max = new bool[n];
            w.B(0x81); w.U16(n);
            for (int i = 0; i < n; i++)
            {
                Cat.ColumnTypes.TryGetValue(names[i].ToLowerInvariant(), out var declared);
                types[i] = MapPgType(pgTypes[i], declared);
                if (types[i] == SqlType.Decimal)
                    scales[i] = declared != null && declared.StartsWith("decimal(") ? int.Parse(declared.Split(',', ')')[1]) : rows.Select(r => r[i] is decimal d ? (int)((decimal.GetBits(d)[3] >> 16) & 0xFF) : 0).DefaultIfEmpty(0).Max();
                if (types[i] == SqlType.NVarChar) max[i] = rows.Any(r => r[i] is string s && s.Length > 4000) || declared == "xml" || declared == "varchar(max)";
                if (types[i] == SqlType.VarBinary) max[i] = true;
                w.U32(0); w.U16(1); w.TypeInfo(types[i], scales[i], max[i]); w.BVarChar(names[i]);
            }
            foreach (var r in rows)
            {
                w.B(0xD1);
                for (int i = 0; i < n; i++) w.Value(types[i], r[i] is DBNull ? null : r[i], scales[i], max[i]);
            }
        }

        static SqlType MapPgType(string pgType, string declared)
        {
            switch (pgType)
            {
                case "integer": return SqlType.Int;
                case "bigint": return SqlType.BigInt;
                case "smallint": return declared == "tinyint" ? SqlType.TinyInt : SqlType.SmallInt;
                case "boolean": return SqlType.Bit;
                case "numeric": return declared == "money" || declared == "smallmoney" ? SqlType.Money : SqlType.Decimal;
                case "double precision": case "real": return SqlType.Float;
                case "bytea": return SqlType.VarBinary;
                default: return pgType.StartsWith("timestamp") || pgType == "date" ? SqlType.DateTime : pgType.StartsWith("numeric") ? SqlType.Decimal : SqlType.NVarChar;
            }
        }

        // ---------------------------------------------------------------- values and types

        static SqlType ResultType(string type, object v, out int scale, out bool max)
        {
            scale = 0; max = false; type = type.ToLowerInvariant();
            if (type.StartsWith("decimal") || type.StartsWith("numeric")) { scale = type.Contains(',') ? int.Parse(type.Split(',', ')')[1]) : 0; return SqlType.Decimal; }
            switch (type)
            {
                case "int": return SqlType.Int;
                case "bigint": return SqlType.BigInt;
                case "smallint": return SqlType.SmallInt;
                case "tinyint": return SqlType.TinyInt;
                case "bit": return SqlType.Bit;
                case "float": case "real": return SqlType.Float;
                case "money": case "smallmoney": return SqlType.Money;
                case "datetime": case "smalldatetime": case "datetime2": case "date": return SqlType.DateTime;
                case "varbinary": case "binary": case "image": max = true; return SqlType.VarBinary;
                default: max = v is string s && s.Length > 4000; return SqlType.NVarChar;
            }
        }

        static string BaseType(string type) { type = type.ToLowerInvariant(); int i = type.IndexOf('('); return i < 0 ? type : type.Substring(0, i); }

        static NpgsqlDbType PgType(string type)
        {
            switch (BaseType(type))
            {
                case "int": return NpgsqlDbType.Integer;
                case "bigint": return NpgsqlDbType.Bigint;
                case "smallint": case "tinyint": return NpgsqlDbType.Smallint;
                case "bit": return NpgsqlDbType.Boolean;
                case "decimal": case "numeric": case "money": case "smallmoney": return NpgsqlDbType.Numeric;
                case "float": case "real": return NpgsqlDbType.Double;
                case "datetime": case "smalldatetime": case "datetime2": case "date": return NpgsqlDbType.Timestamp;
                case "varbinary": case "binary": case "image": return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Text;
            }
        }

        static object PgValue(Var v) => v.Value == null ? DBNull.Value : Convert(v.Value, v.Type) ?? DBNull.Value;

        static object Convert(object value, string type)
        {
            if (value == null || value is DBNull) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (BaseType(type))
            {
                case "int": return System.Convert.ToInt32(value, inv);
                case "bigint": return System.Convert.ToInt64(value, inv);
                case "smallint": case "tinyint": return System.Convert.ToInt16(value, inv);
                case "bit": return value is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : System.Convert.ToBoolean(value, inv);
                case "decimal": case "numeric": case "money": case "smallmoney": return System.Convert.ToDecimal(value, inv);
                case "float": case "real": return System.Convert.ToDouble(value, inv);
                case "datetime": case "smalldatetime": case "datetime2": case "date": return System.Convert.ToDateTime(value, inv);
                case "varbinary": case "binary": case "image":
                    if (value is byte[] b) return b;
                    if (value is long l) { var lb = BitConverter.GetBytes(l); Array.Reverse(lb); return lb; }
                    if (value is int i) { var ib = BitConverter.GetBytes(i); Array.Reverse(ib); return ib; }
                    return value;
                default:
                    if (value is byte[] bytes) return System.Text.Encoding.Latin1.GetString(bytes);
                    if (value is DateTime dt) return dt.ToString("MMM d yyyy h:mmtt", inv);
                    return System.Convert.ToString(value, inv);
            }
        }
    }
}
