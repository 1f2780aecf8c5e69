-- Part of the SQL Server stand-in (stubs/SqlServer): run by it in every PostgreSQL database it
-- serves, before the first statement. It supplies the T-SQL built-ins, operators and catalog
-- views that the rewritten statements call (schema tsql, and sys for sys.objects & co.).
-- Every statement here can run again.
CREATE EXTENSION IF NOT EXISTS citext;
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS tsql;
CREATE SCHEMA IF NOT EXISTS sys;

-- the spelling that CREATE/ALTER TABLE used for each table and column, to name result columns
CREATE TABLE IF NOT EXISTS tsql.names (lname text PRIMARY KEY, name text NOT NULL);

-- bit is boolean here; T-SQL compares and assigns it with integers (Forbidden = 0, values (1))
CREATE OR REPLACE FUNCTION tsql.bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql.bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql.int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE OR REPLACE FUNCTION tsql.int_ne_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) <> $2';
CREATE OR REPLACE FUNCTION tsql.ts_add_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 + make_interval(days => $2)';
CREATE OR REPLACE FUNCTION tsql.ts_sub_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 - make_interval(days => $2)';
CREATE OR REPLACE FUNCTION tsql.int_eq_text(integer, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = $2::integer';
CREATE OR REPLACE FUNCTION tsql.int_ne_text(integer, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> $2::integer';
CREATE OR REPLACE FUNCTION tsql.text_eq_int(text, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::integer = $2';
CREATE OR REPLACE FUNCTION tsql.text_ne_int(text, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::integer <> $2';
CREATE OR REPLACE FUNCTION tsql.operator(op text, l regtype, r regtype, f text) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator o JOIN pg_namespace n ON n.oid = o.oprnamespace
                 WHERE n.nspname = 'tsql' AND o.oprname = op AND o.oprleft = l AND o.oprright = r) THEN
    EXECUTE format('CREATE OPERATOR tsql.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = %s)', op, l, r, f);
  END IF;
END $$;
SELECT tsql.operator('=', 'boolean', 'integer', 'tsql.bool_eq_int'), tsql.operator('<>', 'boolean', 'integer', 'tsql.bool_ne_int'),
  tsql.operator('=', 'integer', 'boolean', 'tsql.int_eq_bool'), tsql.operator('<>', 'integer', 'boolean', 'tsql.int_ne_bool'),
  -- a string compared with an int is read as an int
  tsql.operator('=', 'integer', 'text', 'tsql.int_eq_text'), tsql.operator('<>', 'integer', 'text', 'tsql.int_ne_text'),
  tsql.operator('=', 'text', 'integer', 'tsql.text_eq_int'), tsql.operator('<>', 'text', 'integer', 'tsql.text_ne_int'),
  -- '+' joins strings; datetime + n adds days
  tsql.operator('+', 'text', 'text', 'textcat'),
  tsql.operator('+', 'timestamp', 'integer', 'tsql.ts_add_days'), tsql.operator('-', 'timestamp', 'integer', 'tsql.ts_sub_days');
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype AND castcontext <> 'a';

-- date and time
CREATE OR REPLACE FUNCTION tsql.getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp';
CREATE OR REPLACE FUNCTION tsql.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp';
CREATE OR REPLACE FUNCTION tsql.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$SELECT statement_timestamp() AT TIME ZONE 'UTC'$$;
CREATE OR REPLACE FUNCTION tsql.partname(p text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower(p)
    WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
    WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute'
    WHEN 'n' THEN 'minute' WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond'
    ELSE lower(p) END $$;
CREATE OR REPLACE FUNCTION tsql.dateadd(p text, n integer, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT d + CASE tsql.partname(p)
    WHEN 'year' THEN make_interval(years => n) WHEN 'quarter' THEN make_interval(months => 3 * n)
    WHEN 'month' THEN make_interval(months => n) WHEN 'week' THEN make_interval(weeks => n)
    WHEN 'hour' THEN make_interval(hours => n) WHEN 'minute' THEN make_interval(mins => n)
    WHEN 'second' THEN make_interval(secs => n) WHEN 'millisecond' THEN make_interval(secs => n / 1000.0)
    ELSE make_interval(days => n) END $$;
-- DATEDIFF counts the boundaries crossed between a and b
CREATE OR REPLACE FUNCTION tsql.datediff(p text, a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT (CASE tsql.partname(p)
    WHEN 'year' THEN date_part('year', b) - date_part('year', a)
    WHEN 'quarter' THEN (date_part('year', b) - date_part('year', a)) * 4 + date_part('quarter', b) - date_part('quarter', a)
    WHEN 'month' THEN (date_part('year', b) - date_part('year', a)) * 12 + date_part('month', b) - date_part('month', a)
    WHEN 'week' THEN ((b::date - date_part('dow', b)::int) - (a::date - date_part('dow', a)::int)) / 7
    WHEN 'hour' THEN date_part('epoch', date_trunc('hour', b) - date_trunc('hour', a)) / 3600
    WHEN 'minute' THEN date_part('epoch', date_trunc('minute', b) - date_trunc('minute', a)) / 60
    WHEN 'second' THEN date_part('epoch', date_trunc('second', b) - date_trunc('second', a))
    WHEN 'millisecond' THEN date_part('epoch', date_trunc('milliseconds', b) - date_trunc('milliseconds', a)) * 1000
    ELSE b::date - a::date END)::integer $$;
CREATE OR REPLACE FUNCTION tsql.datepart(p text, d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT floor(CASE tsql.partname(p)
    WHEN 'dayofyear' THEN date_part('doy', d)
    WHEN 'weekday' THEN date_part('dow', d) + 1
    WHEN 'week' THEN floor((date_part('doy', d) + date_part('dow', date_trunc('year', d)) - 1) / 7) + 1
    WHEN 'millisecond' THEN date_part('milliseconds', d)::numeric % 1000
    ELSE date_part(tsql.partname(p), d) END)::integer $$;
CREATE OR REPLACE FUNCTION tsql.datename(p text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.partname(p) WHEN 'month' THEN trim(to_char(d, 'Month')) WHEN 'weekday' THEN trim(to_char(d, 'Day'))
    ELSE tsql.datepart(p, d)::text END $$;
CREATE OR REPLACE FUNCTION tsql.year(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT date_part('year', d)::integer$$;
CREATE OR REPLACE FUNCTION tsql.month(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT date_part('month', d)::integer$$;
CREATE OR REPLACE FUNCTION tsql.day(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT date_part('day', d)::integer$$;

-- strings
CREATE OR REPLACE FUNCTION tsql.len(s text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim(s))';
CREATE OR REPLACE FUNCTION tsql.charindex(f text, s text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos(lower(s), lower(f))';
CREATE OR REPLACE FUNCTION tsql.charindex(f text, s text, start integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN strpos(lower(substr(s, greatest(start, 1))), lower(f)) = 0 THEN 0
    ELSE strpos(lower(substr(s, greatest(start, 1))), lower(f)) + greatest(start, 1) - 1 END $$;
CREATE OR REPLACE FUNCTION tsql.replicate(s text, n integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat(s, n)';
CREATE OR REPLACE FUNCTION tsql.space(n integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT repeat(' ', n)$$;

-- CONVERT/CAST to a character type: bit gives 1/0, uniqueidentifier upper case, datetime by style
CREATE OR REPLACE FUNCTION tsql.tostr(v anyelement) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v::text';
CREATE OR REPLACE FUNCTION tsql.tostr(v anyelement, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v::text';
CREATE OR REPLACE FUNCTION tsql.tostr(v text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE OR REPLACE FUNCTION tsql.tostr(v text, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE OR REPLACE FUNCTION tsql.tostr(v boolean) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT CASE WHEN v THEN '1' ELSE '0' END$$;
CREATE OR REPLACE FUNCTION tsql.tostr(v uuid) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT upper(v::text)';
CREATE OR REPLACE FUNCTION tsql.tostr(v timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS
  $$SELECT to_char(v, 'Mon ') || lpad(to_char(v, 'FMDD'), 2) || to_char(v, ' YYYY ') || lpad(to_char(v, 'FMHH12'), 2) || to_char(v, ':MIAM')$$;
CREATE OR REPLACE FUNCTION tsql.tostr(v timestamp, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN style IN (120, 20) THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS')
    WHEN style IN (121, 21, 25) THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS.MS')
    WHEN style IN (126, 127) THEN to_char(v, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
    WHEN style = 23 THEN to_char(v, 'YYYY-MM-DD') WHEN style = 112 THEN to_char(v, 'YYYYMMDD')
    WHEN style = 12 THEN to_char(v, 'YYMMDD') WHEN style = 111 THEN to_char(v, 'YYYY/MM/DD')
    WHEN style = 11 THEN to_char(v, 'YY/MM/DD') WHEN style = 102 THEN to_char(v, 'YYYY.MM.DD')
    WHEN style = 2 THEN to_char(v, 'YY.MM.DD') WHEN style = 101 THEN to_char(v, 'MM/DD/YYYY')
    WHEN style = 1 THEN to_char(v, 'MM/DD/YY') WHEN style = 103 THEN to_char(v, 'DD/MM/YYYY')
    WHEN style = 3 THEN to_char(v, 'DD/MM/YY') WHEN style = 104 THEN to_char(v, 'DD.MM.YYYY')
    WHEN style = 105 THEN to_char(v, 'DD-MM-YYYY') WHEN style = 110 THEN to_char(v, 'MM-DD-YYYY')
    WHEN style IN (108, 8, 24) THEN to_char(v, 'HH24:MI:SS')
    ELSE tsql.tostr(v) END $$;

-- SUM of integers stays int, as in T-SQL
CREATE OR REPLACE FUNCTION tsql.sumfix(v bigint) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT v::integer';
CREATE OR REPLACE FUNCTION tsql.sumfix(v numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE OR REPLACE FUNCTION tsql.sumfix(v double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE OR REPLACE FUNCTION tsql.sumfix(v real) RETURNS real LANGUAGE sql IMMUTABLE AS 'SELECT v';

CREATE OR REPLACE FUNCTION tsql.newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
CREATE OR REPLACE FUNCTION tsql.scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;

-- after SET IDENTITY_INSERT t OFF the identity continues after the highest value inserted
CREATE OR REPLACE FUNCTION tsql.sync_identity(tbl text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE col text; m bigint;
BEGIN
  SELECT a.attname INTO col FROM pg_attribute a WHERE a.attrelid = tbl::regclass AND a.attidentity <> '';
  IF col IS NULL THEN RETURN; END IF;
  EXECUTE format('SELECT max(%I) FROM %s', col, tbl::regclass) INTO m;
  IF m IS NOT NULL THEN PERFORM setval(pg_get_serial_sequence(tbl::regclass::text, col), m); END IF;
END $$;

-- catalog: tables, views, constraints and functions of schema dbo under SQL Server's names
CREATE OR REPLACE FUNCTION tsql.object_id(n text, t text DEFAULT NULL) RETURNS integer LANGUAGE plpgsql STABLE AS $$
DECLARE s text := lower(replace(replace(n, '[', ''), ']', '')); o oid;
BEGIN
  IF s LIKE 'dbo.%' THEN s := substr(s, 5); END IF;
  SELECT c.oid INTO o FROM pg_class c JOIN pg_namespace ns ON ns.oid = c.relnamespace
    WHERE ns.nspname = 'dbo' AND c.relname = s AND c.relkind IN ('r', 'v', 'p');
  IF o IS NULL THEN
    SELECT k.oid INTO o FROM pg_constraint k JOIN pg_namespace ns ON ns.oid = k.connamespace WHERE ns.nspname = 'dbo' AND k.conname = s LIMIT 1;
  END IF;
  IF o IS NULL THEN
    SELECT p.oid INTO o FROM pg_proc p JOIN pg_namespace ns ON ns.oid = p.pronamespace WHERE ns.nspname = 'dbo' AND p.proname = s LIMIT 1;
  END IF;
  RETURN o::integer;
END $$;

CREATE OR REPLACE VIEW sys.objects AS
  SELECT c.oid::integer AS object_id, coalesce(nm.name, c.relname)::citext AS name, 1 AS schema_id, 0 AS parent_object_id,
    (CASE c.relkind WHEN 'v' THEN 'V ' ELSE 'U ' END)::char(2) AS type,
    (CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'USER_TABLE' END)::citext AS type_desc
  FROM pg_class c JOIN pg_namespace ns ON ns.oid = c.relnamespace LEFT JOIN tsql.names nm ON nm.lname = c.relname
  WHERE ns.nspname = 'dbo' AND c.relkind IN ('r', 'v', 'p')
  UNION ALL
  SELECT k.oid::integer, k.conname::citext, 1, k.conrelid::integer,
    (CASE k.contype WHEN 'p' THEN 'PK' WHEN 'f' THEN 'F ' WHEN 'u' THEN 'UQ' ELSE 'C ' END)::char(2),
    (CASE k.contype WHEN 'p' THEN 'PRIMARY_KEY_CONSTRAINT' WHEN 'f' THEN 'FOREIGN_KEY_CONSTRAINT' WHEN 'u' THEN 'UNIQUE_CONSTRAINT' ELSE 'CHECK_CONSTRAINT' END)::citext
  FROM pg_constraint k JOIN pg_namespace ns ON ns.oid = k.connamespace WHERE ns.nspname = 'dbo' AND k.contype IN ('p', 'f', 'u', 'c')
  UNION ALL
  SELECT p.oid::integer, p.proname::citext, 1, 0, 'FN'::char(2), 'SQL_SCALAR_FUNCTION'::citext
  FROM pg_proc p JOIN pg_namespace ns ON ns.oid = p.pronamespace WHERE ns.nspname = 'dbo';
CREATE OR REPLACE VIEW sys.tables AS SELECT * FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.foreign_keys AS SELECT * FROM sys.objects WHERE type = 'F';
CREATE OR REPLACE VIEW sys.indexes AS
  SELECT i.indrelid::integer AS object_id, c.relname::citext AS name, i.indexrelid::integer AS index_id,
    i.indisunique AS is_unique, i.indisprimary AS is_primary_key
  FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid JOIN pg_namespace ns ON ns.oid = c.relnamespace WHERE ns.nspname = 'dbo';
CREATE OR REPLACE VIEW tsql.sysobjects AS
  SELECT object_id AS id, name, type AS xtype, type, 1 AS uid, parent_object_id AS parent_obj FROM sys.objects;

-- SQL Server's type ids; a column's type is the one its DDL named (kept as the column comment)
CREATE OR REPLACE VIEW tsql.systypes AS
  SELECT name::citext AS name, xtype::smallint AS xtype, xusertype::smallint AS xusertype, length::smallint AS length
  FROM (VALUES ('image', 34, 34, 16), ('text', 35, 35, 16), ('uniqueidentifier', 36, 36, 16), ('date', 40, 40, 3),
    ('time', 41, 41, 5), ('datetime2', 42, 42, 8), ('datetimeoffset', 43, 43, 10), ('tinyint', 48, 48, 1),
    ('smallint', 52, 52, 2), ('int', 56, 56, 4), ('smalldatetime', 58, 58, 4), ('real', 59, 59, 4), ('money', 60, 60, 8),
    ('datetime', 61, 61, 8), ('float', 62, 62, 8), ('sql_variant', 98, 98, 8016), ('ntext', 99, 99, 16), ('bit', 104, 104, 1),
    ('decimal', 106, 106, 17), ('numeric', 108, 108, 17), ('smallmoney', 122, 122, 4), ('bigint', 127, 127, 8),
    ('varbinary', 165, 165, 8000), ('varchar', 167, 167, 8000), ('binary', 173, 173, 8000), ('char', 175, 175, 8000),
    ('timestamp', 189, 189, 8), ('nvarchar', 231, 231, 8000), ('nchar', 239, 239, 8000), ('xml', 241, 241, -1),
    ('sysname', 231, 256, 256)) AS v(name, xtype, xusertype, length);
CREATE OR REPLACE FUNCTION tsql.sqltype(a pg_attribute) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT coalesce(col_description(a.attrelid, a.attnum), CASE a.atttypid
    WHEN 'boolean'::regtype THEN 'bit' WHEN 'smallint'::regtype THEN 'smallint' WHEN 'integer'::regtype THEN 'int'
    WHEN 'bigint'::regtype THEN 'bigint' WHEN 'numeric'::regtype THEN 'decimal' WHEN 'real'::regtype THEN 'real'
    WHEN 'double precision'::regtype THEN 'float' WHEN 'timestamp'::regtype THEN 'datetime' WHEN 'date'::regtype THEN 'date'
    WHEN 'bytea'::regtype THEN 'image' WHEN 'uuid'::regtype THEN 'uniqueidentifier' ELSE 'nvarchar(max)' END) $$;
CREATE OR REPLACE VIEW sys.columns AS
  SELECT a.attrelid::integer AS object_id, coalesce(nm.name, a.attname)::citext AS name, a.attnum::integer AS column_id,
    ty.xtype::integer AS system_type_id, ty.xusertype::integer AS user_type_id,
    (CASE WHEN tsql.sqltype(a) LIKE '%(max)' THEN -1
      WHEN tsql.sqltype(a) ~ '^n?(var)?char\(' THEN substring(tsql.sqltype(a) from '\((\d+)')::integer * (CASE WHEN tsql.sqltype(a) LIKE 'n%' THEN 2 ELSE 1 END)
      ELSE ty.length END)::smallint AS max_length,
    (CASE WHEN tsql.sqltype(a) ~ '^(decimal|numeric)\(' THEN substring(tsql.sqltype(a) from '\((\d+)')::integer ELSE 0 END)::smallint AS precision,
    (CASE WHEN tsql.sqltype(a) ~ '^(decimal|numeric)\(\d+,' THEN substring(tsql.sqltype(a) from ',(\d+)')::integer ELSE 0 END)::smallint AS scale,
    NOT a.attnotnull AS is_nullable, a.attidentity <> '' AS is_identity
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace ns ON ns.oid = c.relnamespace
    JOIN tsql.systypes ty ON ty.name = split_part(tsql.sqltype(a), '(', 1)
    LEFT JOIN tsql.names nm ON nm.lname = a.attname
  WHERE ns.nspname = 'dbo' AND c.relkind IN ('r', 'v') AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW tsql.syscolumns AS
  SELECT object_id AS id, name, column_id::smallint AS colid, column_id::smallint AS colorder, system_type_id::smallint AS xtype,
    user_type_id::smallint AS xusertype, max_length AS length, precision::smallint AS prec, scale::integer AS scale,
    (CASE WHEN is_nullable THEN 1 ELSE 0 END) AS isnullable, (CASE WHEN is_identity THEN 1 ELSE 0 END) AS colstat
  FROM sys.columns;
