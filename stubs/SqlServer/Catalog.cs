// Stands in for SQL Server's databases and catalog: one PostgreSQL database per catalog (made on first use) with
// the views the program reads (INFORMATION_SCHEMA.*, SysObjects, Sys.Indexes, Sys.Triggers...) under SQL Server's names.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    sealed class Catalog
    {
        static readonly Dictionary<string, Catalog> all = new Dictionary<string, Catalog>();
        public string PgName;
        /// <summary>Tables, views and schemas: lower-case name to the stored name.</summary>
        public Dictionary<string, string> Relations = new Dictionary<string, string>();
        /// <summary>Per relation (stored name): lower-case column name to stored name.</summary>
        public Dictionary<string, Dictionary<string, string>> Columns = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>Lower-case table name to its identity column.</summary>
        public Dictionary<string, string> Identity = new Dictionary<string, string>();
        /// <summary>Lower-case column name to the T-SQL type it was declared with (first table wins).</summary>
        public Dictionary<string, string> ColumnTypes = new Dictionary<string, string>();
        /// <summary>Lower-case column name to stored name over all tables (first table wins).</summary>
        public Dictionary<string, string> AllColumns = new Dictionary<string, string>();
        /// <summary>Lower-case table name to its triggers (kept as T-SQL, run by the session).</summary>
        public Dictionary<string, List<CreateTriggerStatement>> Triggers = new Dictionary<string, List<CreateTriggerStatement>>();
        readonly Dictionary<string, CreateTriggerStatement> parsed = new Dictionary<string, CreateTriggerStatement>();
        int version, loaded = -1;

        public static string Unquote(string s) => s.Trim('"');
        public static string IndexDisplayName(string pgName) { int i = (pgName ?? "").IndexOf('$'); return i < 0 ? pgName : pgName.Substring(i + 1); }

        public static Catalog Open(string name, bool create = false)
        {
            string pgName = name.ToLowerInvariant();
            lock (all)
            {
                if (all.TryGetValue(pgName, out var c)) { if (create) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name."); return c; }
                using (var admin = new NpgsqlConnection(Program.PgBase + ";Database=postgres;Pooling=false"))
                {
                    admin.Open();
                    using var q = new NpgsqlCommand("SELECT count(*) FROM pg_database WHERE datname = @n", admin);
                    q.Parameters.AddWithValue("n", pgName);
                    bool exists = (long)q.ExecuteScalar() > 0;
                    if (exists && create) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
                    if (!exists) using (var cr = new NpgsqlCommand($"CREATE DATABASE \"{pgName}\" TEMPLATE template0 ENCODING 'UTF8'", admin)) cr.ExecuteNonQuery();
                }
                c = new Catalog { PgName = pgName };
                using (var conn = new NpgsqlConnection(Program.PgBase + ";Database=" + pgName))
                {
                    conn.Open();
                    using var check = new NpgsqlCommand("SELECT count(*) FROM pg_namespace WHERE nspname = 'INFORMATION_SCHEMA'", conn);
                    if ((long)check.ExecuteScalar() == 0) using (var init = new NpgsqlCommand(InitSql, conn)) init.ExecuteNonQuery();
                }
                all[pgName] = c;
                return c;
            }
        }

        readonly HashSet<string> dirty = new HashSet<string>();
        int trigVersion, trigLoaded = -1;

        /// <summary>After DDL: the named tables' columns are read again (all names when null); triggers when asked.</summary>
        public void Changed(IEnumerable<string> tables, bool triggers = false)
        {
            lock (this)
            {
                if (tables == null) version++; else dirty.UnionWith(tables);
                if (triggers) trigVersion++;
            }
        }

        /// <summary>Brings the names up to date after DDL (by any session).</summary>
        public void Fresh(NpgsqlConnection conn, NpgsqlTransaction tx)
        {
            lock (this)
            {
                if (loaded != version || dirty.Count > 0)
                {
                    bool full = loaded != version;
                    var rel = full ? new Dictionary<string, string> { ["information_schema"] = "INFORMATION_SCHEMA", ["sys"] = "sys", ["dbo"] = "public" } : new Dictionary<string, string>(Relations);
                    var cols = full ? new Dictionary<string, Dictionary<string, string>>() : new Dictionary<string, Dictionary<string, string>>(Columns);
                    var ident = full ? new Dictionary<string, string>() : new Dictionary<string, string>(Identity);
                    var types = full ? new Dictionary<string, string>() : new Dictionary<string, string>(ColumnTypes);
                    var allCols = full ? new Dictionary<string, string>() : new Dictionary<string, string>(AllColumns);
                    if (!full) foreach (var t in dirty) { var k = t.ToLowerInvariant(); rel.Remove(k); cols.Remove(k); ident.Remove(k); }
                    using (var c = new NpgsqlCommand(@"SELECT n.nspname, c.relname, a.attname, a.attidentity::text, d.description
                        FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
                        LEFT JOIN pg_description d ON d.objoid = c.oid AND d.classoid = 'pg_class'::regclass AND d.objsubid = a.attnum
                        WHERE n.nspname IN ('public', 'sys', 'INFORMATION_SCHEMA') AND c.relkind IN ('r', 'v') AND (@all OR c.relname = ANY(@t)) ORDER BY n.nspname <> 'public', c.oid, a.attnum", conn, tx))
                    {
                        c.Parameters.AddWithValue("all", full); c.Parameters.AddWithValue("t", dirty.ToArray());
                        using var r = c.ExecuteReader();
                        while (r.Read())
                        {
                            string ns = r.GetString(0), table = r.GetString(1), col = r.GetString(2);
                            string key = (ns == "public" ? "" : ns.ToLowerInvariant() + ".") + table.ToLowerInvariant();
                            rel.TryAdd(table.ToLowerInvariant(), table);
                            if (!cols.TryGetValue(key, out var d)) cols[key] = d = new Dictionary<string, string>();
                            d[col.ToLowerInvariant()] = col;
                            if (ns == "public") allCols.TryAdd(col.ToLowerInvariant(), col);
                            if (r.GetString(3) != "") ident[key] = col;
                            if (!r.IsDBNull(4)) types.TryAdd(col.ToLowerInvariant(), r.GetString(4));
                        }
                    }
                    Relations = rel; Columns = cols; Identity = ident; ColumnTypes = types; AllColumns = allCols; loaded = version; dirty.Clear();
                }
                if (trigLoaded == trigVersion) return;
                var trig = new Dictionary<string, List<CreateTriggerStatement>>();
                using (var c = new NpgsqlCommand("SELECT lower(parent), body FROM _tsql_module WHERE kind = 'TR' ORDER BY id", conn, tx))
                using (var r = c.ExecuteReader())
                    while (r.Read())
                    {
                        if (!parsed.TryGetValue(r.GetString(1), out var ct))
                        {
                            var script = new TSql160Parser(true).Parse(new System.IO.StringReader(r.GetString(1)), out var errors) as TSqlScript;
                            parsed[r.GetString(1)] = ct = errors.Count == 0 ? script.Batches[0].Statements[0] as CreateTriggerStatement : null;
                        }
                        if (ct == null) continue;
                        if (!trig.TryGetValue(r.GetString(0), out var l)) trig[r.GetString(0)] = l = new List<CreateTriggerStatement>();
                        l.Add(ct);
                    }
                Triggers = trig; trigLoaded = trigVersion;
            }
        }

        const string InitSql = @"
CREATE COLLATION ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
CREATE SCHEMA ""INFORMATION_SCHEMA"";
CREATE SCHEMA sys;
CREATE TABLE _tsql_module (id serial, name text COLLATE ci PRIMARY KEY, kind text, parent text, body text, created timestamp DEFAULT localtimestamp);
CREATE FUNCTION _tsql_type(oid, int2) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT coalesce(col_description($1, $2), (SELECT CASE format_type(atttypid, atttypmod) WHEN 'integer' THEN 'int' WHEN 'boolean' THEN 'bit' WHEN 'text' THEN 'varchar(max)'
    WHEN 'bytea' THEN 'varbinary(max)' WHEN 'timestamp without time zone' THEN 'datetime' ELSE replace(format_type(atttypid, atttypmod), 'character varying', 'varchar') END
    FROM pg_attribute WHERE attrelid = $1 AND attnum = $2)) $$;
CREATE VIEW sysobjects AS
  SELECT c.oid::int AS id, c.relname::text AS name, CASE c.relkind WHEN 'r' THEN 'U' ELSE 'V' END::text AS xtype, CASE c.relkind WHEN 'r' THEN 'U' ELSE 'V' END::text AS type, 0 AS parent_obj, 1 AS uid
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v') AND c.relname NOT LIKE '\_tsql%'
  UNION ALL SELECT k.oid::int, k.conname::text, CASE k.contype WHEN 'p' THEN 'PK' WHEN 'u' THEN 'UQ' WHEN 'f' THEN 'F' ELSE 'C' END, CASE k.contype WHEN 'p' THEN 'K' WHEN 'u' THEN 'K' WHEN 'f' THEN 'F' ELSE 'C' END, k.conrelid::int, 1
    FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE n.nspname = 'public' AND k.contype IN ('p', 'u', 'f', 'c')
  UNION ALL SELECT 1000000000 + m.id, m.name::text COLLATE ""default"", m.kind, m.kind, coalesce((SELECT c.oid::int FROM pg_class c WHERE lower(c.relname) = lower(m.parent) AND c.relkind = 'r' LIMIT 1), 0), 1 FROM _tsql_module m;
CREATE VIEW sysprocesses AS SELECT pg_backend_pid() AS spid, decode(coalesce(current_setting('mssql.context_info', true), ''), 'hex') AS context_info;
CREATE VIEW ""INFORMATION_SCHEMA"".""TABLES"" AS
  SELECT current_database()::text AS ""TABLE_CATALOG"", 'dbo'::text AS ""TABLE_SCHEMA"", c.relname::text AS ""TABLE_NAME"", CASE c.relkind WHEN 'r' THEN 'BASE TABLE' ELSE 'VIEW' END::text AS ""TABLE_TYPE""
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v') AND c.relname NOT LIKE '\_tsql%' AND c.relname NOT IN ('sysobjects', 'sysprocesses');
CREATE VIEW ""INFORMATION_SCHEMA"".""COLUMNS"" AS
  SELECT current_database()::text AS ""TABLE_CATALOG"", 'dbo'::text AS ""TABLE_SCHEMA"", c.relname::text AS ""TABLE_NAME"", a.attname::text AS ""COLUMN_NAME"", a.attnum::int AS ""ORDINAL_POSITION"",
    '(' || regexp_replace(pg_get_expr(d.adbin, d.adrelid), '::[a-z ]+(\(\d+\))?', '', 'g') || ')' AS ""COLUMN_DEFAULT"", CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END::text AS ""IS_NULLABLE"", split_part(t.t, '(', 1) AS ""DATA_TYPE"",
    CASE WHEN t.t ~ '\(max\)$' OR t.t = 'xml' THEN -1 WHEN t.t IN ('image', 'text') THEN 2147483647 WHEN t.t ~ '^n?(var)?(char|binary)\(' THEN substring(t.t from '\((\d+)\)')::int END AS ""CHARACTER_MAXIMUM_LENGTH"",
    CASE split_part(t.t, '(', 1) WHEN 'int' THEN 10 WHEN 'bigint' THEN 19 WHEN 'smallint' THEN 5 WHEN 'tinyint' THEN 3 WHEN 'money' THEN 19 WHEN 'smallmoney' THEN 10 WHEN 'float' THEN 53
      WHEN 'decimal' THEN coalesce(substring(t.t from '\((\d+)')::int, 18) WHEN 'numeric' THEN coalesce(substring(t.t from '\((\d+)')::int, 18) END AS ""NUMERIC_PRECISION"",
    CASE WHEN split_part(t.t, '(', 1) IN ('int', 'bigint', 'smallint', 'tinyint') THEN 0 WHEN split_part(t.t, '(', 1) IN ('money', 'smallmoney') THEN 4
      WHEN split_part(t.t, '(', 1) IN ('decimal', 'numeric') THEN coalesce(substring(t.t from ',\s*(\d+)\)')::int, 0) END AS ""NUMERIC_SCALE"",
    CASE split_part(t.t, '(', 1) WHEN 'datetime' THEN 3 WHEN 'smalldatetime' THEN 0 WHEN 'date' THEN 0 WHEN 'datetime2' THEN 7 END AS ""DATETIME_PRECISION""
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace AND n.nspname = 'public' JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
    LEFT JOIN pg_attrdef d ON d.adrelid = c.oid AND d.adnum = a.attnum CROSS JOIN LATERAL (SELECT _tsql_type(c.oid, a.attnum) AS t) t
  WHERE c.relkind IN ('r', 'v') AND c.relname NOT LIKE '\_tsql%' AND c.relname NOT IN ('sysobjects', 'sysprocesses');
CREATE VIEW ""INFORMATION_SCHEMA"".""TABLE_CONSTRAINTS"" AS
  SELECT current_database()::text AS ""CONSTRAINT_CATALOG"", 'dbo'::text AS ""CONSTRAINT_SCHEMA"", k.conname::text AS ""CONSTRAINT_NAME"", c.relname::text AS ""TABLE_NAME"",
    CASE k.contype WHEN 'p' THEN 'PRIMARY KEY' WHEN 'u' THEN 'UNIQUE' WHEN 'f' THEN 'FOREIGN KEY' ELSE 'CHECK' END::text AS ""CONSTRAINT_TYPE""
  FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND k.contype IN ('p', 'u', 'f', 'c');
CREATE VIEW ""INFORMATION_SCHEMA"".""ROUTINES"" AS
  SELECT current_database()::text AS ""ROUTINE_CATALOG"", 'dbo'::text AS ""ROUTINE_SCHEMA"", name::text AS ""ROUTINE_NAME"", CASE kind WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END::text AS ""ROUTINE_TYPE""
  FROM _tsql_module WHERE kind IN ('P', 'FN');
CREATE VIEW sys.indexes AS
  SELECT i.indrelid::int AS object_id, substring(x.relname from '[^$]*$')::text AS name, row_number() OVER (PARTITION BY i.indrelid ORDER BY i.indexrelid)::int AS index_id,
    2 AS type, 'NONCLUSTERED'::text AS type_desc, i.indisunique AS is_unique, i.indisprimary AS is_primary_key, (k.contype = 'u') IS TRUE AS is_unique_constraint
  FROM pg_index i JOIN pg_class x ON x.oid = i.indexrelid JOIN pg_class c ON c.oid = i.indrelid JOIN pg_namespace n ON n.oid = c.relnamespace
    LEFT JOIN pg_constraint k ON k.conindid = i.indexrelid AND k.conrelid = i.indrelid WHERE n.nspname = 'public';
CREATE VIEW sys.triggers AS
  SELECT m.name::text COLLATE ""default"" AS name, 1000000000 + m.id AS object_id, coalesce((SELECT c.oid::int FROM pg_class c WHERE lower(c.relname) = lower(m.parent) AND c.relkind = 'r' LIMIT 1), 0) AS parent_id,
    'TR'::text AS type, false AS is_disabled FROM _tsql_module m WHERE m.kind = 'TR';
CREATE VIEW sys.assemblies AS SELECT name::text COLLATE ""default"" AS name, id AS assembly_id FROM _tsql_module WHERE kind = 'AS';
CREATE VIEW sys.objects AS SELECT id AS object_id, name, xtype AS type, parent_obj AS parent_object_id FROM sysobjects;
CREATE VIEW sys.tables AS SELECT id AS object_id, name FROM sysobjects WHERE xtype = 'U';
CREATE VIEW sys.columns AS
  SELECT a.attrelid::int AS object_id, a.attname::text AS name, a.attnum::int AS column_id, 0 AS default_object_id, a.attidentity <> '' AS is_identity, NOT a.attnotnull AS is_nullable
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND a.attnum > 0 AND NOT a.attisdropped;
";
    }
}
