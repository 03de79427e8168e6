// Part of the SQL Server stand-in (see ../Contract.cs): what the engine keeps in PostgreSQL itself, in the schema
// "ss": its catalogue (databases, logins, stored procedures, linked servers), SQL Server's built-in functions that
// PostgreSQL lacks, the operators that T-SQL's implicit conversions need, and the catalogue views (sys.*,
// INFORMATION_SCHEMA.*) as functions of the database's schema. A table's original names and declared types are
// kept as comments: on the table its name, on each column "Name<TAB>declared type".
namespace SqlServer.Engine
{
    internal static class Builtins
    {
        public const string Script = @"
SELECT pg_advisory_xact_lock(1433);
CREATE EXTENSION IF NOT EXISTS citext WITH SCHEMA public;
CREATE SCHEMA IF NOT EXISTS ss;
CREATE TABLE IF NOT EXISTS ss.databases (name citext PRIMARY KEY, schema_name text NOT NULL UNIQUE, database_id serial,
  create_date timestamp NOT NULL DEFAULT localtimestamp, filename text);
CREATE TABLE IF NOT EXISTS ss.logins (name citext PRIMARY KEY, password text, default_database citext NOT NULL DEFAULT 'master',
  is_disabled boolean NOT NULL DEFAULT false, create_date timestamp NOT NULL DEFAULT localtimestamp, principal_id serial,
  sid uuid NOT NULL DEFAULT gen_random_uuid(), sysadmin boolean NOT NULL DEFAULT false);
CREATE TABLE IF NOT EXISTS ss.users (db text, name citext, login citext, roles text NOT NULL DEFAULT '', principal_id serial, PRIMARY KEY (db, name));
CREATE TABLE IF NOT EXISTS ss.modules (db text, name citext, type text NOT NULL, definition text NOT NULL, object_id serial,
  create_date timestamp NOT NULL DEFAULT localtimestamp, modify_date timestamp NOT NULL DEFAULT localtimestamp, PRIMARY KEY (db, name));
CREATE TABLE IF NOT EXISTS ss.parameters (object_id int, parameter_id int, name citext, type text, is_output boolean, PRIMARY KEY (object_id, parameter_id));
CREATE TABLE IF NOT EXISTS ss.servers (server_id serial, name citext UNIQUE, product text, provider text, data_source text,
  is_linked boolean NOT NULL DEFAULT true, remote_login text, remote_password text);
CREATE TABLE IF NOT EXISTS ss.configurations (name citext PRIMARY KEY, value int NOT NULL);
DO $$ BEGIN IF (SELECT last_value FROM ss.modules_object_id_seq) < 1000000000 THEN PERFORM setval('ss.modules_object_id_seq', 1000000000); END IF; END $$;
INSERT INTO ss.databases (name, schema_name) SELECT d, lower(d) FROM unnest(ARRAY['master','tempdb','model','msdb']) d ON CONFLICT DO NOTHING;
CREATE SCHEMA IF NOT EXISTS master; CREATE SCHEMA IF NOT EXISTS tempdb; CREATE SCHEMA IF NOT EXISTS model; CREATE SCHEMA IF NOT EXISTS msdb;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype AND castcontext = 'e';
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'bool'::regtype AND casttarget = 'int4'::regtype AND castcontext = 'e';
CREATE OR REPLACE FUNCTION ss.int2_bool(smallint) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 <> 0 $f$;
CREATE OR REPLACE FUNCTION ss.int8_bool(bigint) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 <> 0 $f$;
DO $$ BEGIN CREATE CAST (smallint AS boolean) WITH FUNCTION ss.int2_bool(smallint) AS ASSIGNMENT; EXCEPTION WHEN duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE CAST (bigint AS boolean) WITH FUNCTION ss.int8_bool(bigint) AS ASSIGNMENT; EXCEPTION WHEN duplicate_object THEN NULL; END $$;
CREATE OR REPLACE FUNCTION ss.int4_ts(int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$ SELECT TIMESTAMP '1900-01-01' + $1 * interval '1 day' $f$;
DO $$ BEGIN CREATE CAST (int AS timestamp) WITH FUNCTION ss.int4_ts(int) AS ASSIGNMENT; EXCEPTION WHEN duplicate_object THEN NULL; END $$;

-- dates
CREATE OR REPLACE FUNCTION ss.getdate() RETURNS timestamp LANGUAGE sql STABLE AS $f$ SELECT date_trunc('milliseconds', statement_timestamp()::timestamp) $f$;
CREATE OR REPLACE FUNCTION ss.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $f$ SELECT date_trunc('milliseconds', statement_timestamp() AT TIME ZONE 'UTC') $f$;
CREATE OR REPLACE FUNCTION ss.dateadd(text, float8, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE $1
  WHEN 'year' THEN $3 + make_interval(years => trunc($2)::int)
  WHEN 'quarter' THEN $3 + make_interval(months => 3 * trunc($2)::int)
  WHEN 'month' THEN $3 + make_interval(months => trunc($2)::int)
  WHEN 'week' THEN $3 + make_interval(days => 7 * trunc($2)::int)
  WHEN 'hour' THEN $3 + trunc($2) * interval '1 hour'
  WHEN 'minute' THEN $3 + trunc($2) * interval '1 minute'
  WHEN 'second' THEN $3 + trunc($2) * interval '1 second'
  WHEN 'millisecond' THEN $3 + trunc($2) * interval '1 millisecond'
  ELSE $3 + make_interval(days => trunc($2)::int) END $f$;
CREATE OR REPLACE FUNCTION ss.datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT (CASE $1
  WHEN 'year' THEN extract(year from $3) - extract(year from $2)
  WHEN 'quarter' THEN (extract(year from $3) * 4 + extract(quarter from $3)) - (extract(year from $2) * 4 + extract(quarter from $2))
  WHEN 'month' THEN (extract(year from $3) * 12 + extract(month from $3)) - (extract(year from $2) * 12 + extract(month from $2))
  WHEN 'week' THEN (($3::date - extract(dow from $3)::int) - ($2::date - extract(dow from $2)::int)) / 7
  WHEN 'hour' THEN extract(epoch from date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600
  WHEN 'minute' THEN extract(epoch from date_trunc('minute', $3) - date_trunc('minute', $2)) / 60
  WHEN 'second' THEN extract(epoch from date_trunc('second', $3) - date_trunc('second', $2))
  WHEN 'millisecond' THEN extract(epoch from date_trunc('milliseconds', $3) - date_trunc('milliseconds', $2)) * 1000
  ELSE $3::date - $2::date END)::int $f$;
CREATE OR REPLACE FUNCTION ss.datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT (CASE $1
  WHEN 'year' THEN extract(year from $2) WHEN 'quarter' THEN extract(quarter from $2) WHEN 'month' THEN extract(month from $2)
  WHEN 'dayofyear' THEN extract(doy from $2) WHEN 'day' THEN extract(day from $2)
  WHEN 'week' THEN (extract(doy from $2)::int + extract(dow from date_trunc('year', $2))::int - 1) / 7 + 1
  WHEN 'weekday' THEN extract(dow from $2) + 1
  WHEN 'hour' THEN extract(hour from $2) WHEN 'minute' THEN extract(minute from $2)
  WHEN 'second' THEN floor(extract(second from $2)) WHEN 'millisecond' THEN floor(extract(milliseconds from $2))::int % 1000
  END)::int $f$;
CREATE OR REPLACE FUNCTION ss.datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE $1 WHEN 'month' THEN to_char($2, 'FMMonth') WHEN 'weekday' THEN to_char($2, 'FMDay') ELSE ss.datepart($1, $2)::text END $f$;
CREATE OR REPLACE FUNCTION ss.year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT extract(year from $1)::int $f$;
CREATE OR REPLACE FUNCTION ss.month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT extract(month from $1)::int $f$;
CREATE OR REPLACE FUNCTION ss.day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT extract(day from $1)::int $f$;
CREATE OR REPLACE FUNCTION ss.eomonth(timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS $f$ SELECT (date_trunc('month', $1) + interval '1 month' - interval '1 day')::date $f$;
CREATE OR REPLACE FUNCTION ss.tostr(timestamp, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE $2 % 100
  WHEN 1 THEN to_char($1, CASE WHEN $2 > 100 THEN 'MM/DD/YYYY' ELSE 'MM/DD/YY' END)
  WHEN 2 THEN to_char($1, CASE WHEN $2 > 100 THEN 'YYYY.MM.DD' ELSE 'YY.MM.DD' END)
  WHEN 3 THEN to_char($1, CASE WHEN $2 > 100 THEN 'DD/MM/YYYY' ELSE 'DD/MM/YY' END)
  WHEN 4 THEN to_char($1, CASE WHEN $2 > 100 THEN 'DD.MM.YYYY' ELSE 'DD.MM.YY' END)
  WHEN 5 THEN to_char($1, CASE WHEN $2 > 100 THEN 'DD-MM-YYYY' ELSE 'DD-MM-YY' END)
  WHEN 6 THEN to_char($1, CASE WHEN $2 > 100 THEN 'DD Mon YYYY' ELSE 'DD Mon YY' END)
  WHEN 7 THEN to_char($1, CASE WHEN $2 > 100 THEN 'Mon DD, YYYY' ELSE 'Mon DD, YY' END)
  WHEN 8 THEN to_char($1, 'HH24:MI:SS')
  WHEN 10 THEN to_char($1, CASE WHEN $2 > 100 THEN 'MM-DD-YYYY' ELSE 'MM-DD-YY' END)
  WHEN 11 THEN to_char($1, CASE WHEN $2 > 100 THEN 'YYYY/MM/DD' ELSE 'YY/MM/DD' END)
  WHEN 12 THEN to_char($1, CASE WHEN $2 > 100 THEN 'YYYYMMDD' ELSE 'YYMMDD' END)
  WHEN 13 THEN to_char($1, 'DD Mon YYYY HH24:MI:SS:MS')
  WHEN 14 THEN to_char($1, 'HH24:MI:SS:MS')
  WHEN 20 THEN to_char($1, 'YYYY-MM-DD HH24:MI:SS')
  WHEN 21 THEN to_char($1, 'YYYY-MM-DD HH24:MI:SS.MS')
  WHEN 26 THEN to_char($1, 'YYYY-MM-DD""T""HH24:MI:SS.MS')
  WHEN 27 THEN to_char($1, 'YYYY-MM-DD""T""HH24:MI:SS.MS')
  WHEN 9 THEN to_char($1, 'Mon ') || lpad(extract(day from $1)::int::text, 2, ' ') || to_char($1, ' YYYY ') || lpad(to_char($1, 'FMHH12:MI:SS:MS'), 12, ' ') || to_char($1, 'AM')
  ELSE to_char($1, 'Mon ') || lpad(extract(day from $1)::int::text, 2, ' ') || to_char($1, ' YYYY ') || lpad(to_char($1, 'FMHH12:MI'), 5, ' ') || to_char($1, 'AM') END $f$;
CREATE OR REPLACE FUNCTION ss.tostr(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 $f$;
CREATE OR REPLACE FUNCTION ss.tostr(numeric, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE $2 WHEN 1 THEN to_char($1, 'FM999,999,999,999,990.00') ELSE round($1, 2)::text END $f$;
CREATE OR REPLACE FUNCTION ss.tostr(float8, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT $1::text $f$;
CREATE OR REPLACE FUNCTION ss.todatetime(text, int) RETURNS timestamp LANGUAGE plpgsql IMMUTABLE AS $f$
DECLARE s text := trim($1);
BEGIN
  IF $2 % 100 IN (3, 4, 5, 13) THEN
    RETURN to_timestamp(s, CASE WHEN length(s) > 10 THEN 'DD/MM/YYYY HH24:MI:SS' ELSE 'DD/MM/YYYY' END)::timestamp;
  END IF;
  RETURN s::timestamp;
END $f$;

-- strings and numbers
CREATE OR REPLACE FUNCTION ss.len(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT length(rtrim($1, ' ')) $f$;
CREATE OR REPLACE FUNCTION ss.len(numeric) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT length($1::text) $f$;
CREATE OR REPLACE FUNCTION ss.len(bytea) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT length($1) $f$;
CREATE OR REPLACE FUNCTION ss.datalength(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT 2 * length($1) $f$;
CREATE OR REPLACE FUNCTION ss.datalength(bytea) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT length($1) $f$;
CREATE OR REPLACE FUNCTION ss.charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $1 IS NULL OR $2 IS NULL THEN NULL WHEN $1 = '' THEN 0
  WHEN strpos(lower(substr($2, greatest(coalesce($3, 1), 1))), lower($1)) = 0 THEN 0
  ELSE strpos(lower(substr($2, greatest(coalesce($3, 1), 1))), lower($1)) + greatest(coalesce($3, 1), 1) - 1 END $f$;
CREATE OR REPLACE FUNCTION ss.patindex(text, text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT coalesce((SELECT min(i) FROM generate_series(1, greatest(length($2), 1)) i
  WHERE substr($2, i) ILIKE ltrim($1, '%')), 0) $f$;
CREATE OR REPLACE FUNCTION ss.stuff(text, int, int, text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT overlay($1 placing coalesce($4, '') from $2 for $3) $f$;
CREATE OR REPLACE FUNCTION ss.replicate(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT repeat($1, $2) $f$;
CREATE OR REPLACE FUNCTION ss.space(int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT repeat(' ', $1) $f$;
CREATE OR REPLACE FUNCTION ss.quotename(text, text DEFAULT '[') RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE $2 WHEN '""' THEN '""' || replace($1, '""', '""""') || '""' WHEN '''' THEN '''' || replace($1, '''', '''''') || ''''
  ELSE '[' || replace($1, ']', ']]') || ']' END $f$;
CREATE OR REPLACE FUNCTION ss.isnumeric(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $1 ~ '^\s*[-+$]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' THEN 1 ELSE 0 END $f$;
CREATE OR REPLACE FUNCTION ss.isnumeric(numeric) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT CASE WHEN $1 IS NULL THEN 0 ELSE 1 END $f$;
CREATE OR REPLACE FUNCTION ss.isdate(text) RETURNS int LANGUAGE plpgsql IMMUTABLE AS $f$
BEGIN PERFORM $1::timestamp; RETURN CASE WHEN $1 IS NULL THEN 0 ELSE 1 END; EXCEPTION WHEN others THEN RETURN 0; END $f$;
CREATE OR REPLACE FUNCTION ss.str(float8, int DEFAULT 10, int DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT lpad(round($1::numeric, $3)::text, $2, ' ') $f$;
CREATE OR REPLACE FUNCTION ss.round(float8, int, int DEFAULT 0) RETURNS float8 LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $3 = 0 THEN round($1::numeric, $2)::float8 ELSE trunc($1::numeric, $2)::float8 END $f$;
CREATE OR REPLACE FUNCTION ss.round(numeric, int, int DEFAULT 0) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $3 = 0 THEN round($1, $2) ELSE trunc($1, $2) END $f$;
CREATE OR REPLACE FUNCTION ss.char(int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT chr($1) $f$;
CREATE OR REPLACE FUNCTION ss.unicode(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT ascii($1) $f$;
CREATE OR REPLACE FUNCTION ss.scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $f$
BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $f$;
CREATE OR REPLACE FUNCTION ss.ident_current(text, text) RETURNS numeric LANGUAGE plpgsql STABLE AS $f$
DECLARE seq text; v numeric;
BEGIN
  SELECT pg_get_serial_sequence(quote_ident($1) || '.' || quote_ident(c.relname), a.attname) INTO seq
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace JOIN pg_attribute a ON a.attrelid = c.oid AND a.attidentity <> ''
    WHERE n.nspname = $1 AND c.relname = lower(regexp_replace($2, '^.*[.]|[\[\]]', '', 'g'));
  IF seq IS NULL THEN RETURN NULL; END IF;
  EXECUTE 'SELECT last_value FROM ' || seq INTO v;
  RETURN v;
END $f$;

CREATE OR REPLACE FUNCTION ss.resync(regclass) RETURNS void LANGUAGE plpgsql VOLATILE AS $f$
DECLARE col text; seq text; m bigint; last bigint; called boolean;
BEGIN
  SELECT attname INTO col FROM pg_attribute WHERE attrelid = $1 AND attidentity <> '' AND attnum > 0;
  IF col IS NULL THEN RETURN; END IF;
  seq := pg_get_serial_sequence($1::text, col);
  EXECUTE format('SELECT max(%I) FROM %s', col, $1) INTO m;
  EXECUTE 'SELECT last_value, is_called FROM ' || seq INTO last, called;
  IF m IS NOT NULL AND (m > last OR (m = last AND NOT called)) THEN PERFORM setval(seq, m, true); END IF;
END $f$;

CREATE OR REPLACE FUNCTION ss.copy_comments(regclass, text[]) RETURNS void LANGUAGE plpgsql VOLATILE AS $f$
DECLARE a record; c text;
BEGIN
  FOR a IN SELECT attname, attnum FROM pg_attribute WHERE attrelid = $1 AND attnum > 0 AND NOT attisdropped LOOP
    SELECT col_description(s.attrelid, s.attnum) INTO c FROM pg_attribute s
      WHERE s.attrelid = ANY (SELECT to_regclass(x) FROM unnest($2) x) AND s.attname = a.attname AND col_description(s.attrelid, s.attnum) IS NOT NULL LIMIT 1;
    IF c IS NOT NULL THEN EXECUTE format('COMMENT ON COLUMN %s.%I IS %L', $1, a.attname, c); END IF;
  END LOOP;
END $f$;

CREATE OR REPLACE FUNCTION ss.set_colname(regclass, text, text) RETURNS void LANGUAGE plpgsql VOLATILE AS $f$
DECLARE n int2; c text;
BEGIN
  SELECT attnum INTO n FROM pg_attribute WHERE attrelid = $1 AND attname = $2 AND attnum > 0 AND NOT attisdropped;
  IF n IS NULL THEN RETURN; END IF;
  c := col_description($1, n);
  EXECUTE format('COMMENT ON COLUMN %s.%I IS %L', $1, $2, $3 || E'\t' || coalesce(split_part(c, E'\t', 2), ''));
END $f$;

-- aggregates that keep SQL Server's result types (SUM and AVG of int are int)
CREATE OR REPLACE FUNCTION ss.sum_small(int, smallint) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END $f$;
CREATE OR REPLACE AGGREGATE ss.sum(smallint) (sfunc = ss.sum_small, stype = int);
CREATE OR REPLACE AGGREGATE ss.sum(int) (sfunc = int4pl, stype = int);
CREATE OR REPLACE AGGREGATE ss.sum(bigint) (sfunc = int8pl, stype = bigint);
CREATE OR REPLACE AGGREGATE ss.sum(numeric) (sfunc = numeric_add, stype = numeric);
CREATE OR REPLACE AGGREGATE ss.sum(float8) (sfunc = float8pl, stype = float8);
CREATE OR REPLACE FUNCTION ss.avg_acc(numeric[], numeric) RETURNS numeric[] LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $2 IS NULL THEN $1 ELSE ARRAY[$1[1] + 1, $1[2] + $2] END $f$;
CREATE OR REPLACE FUNCTION ss.avg_acc_int(numeric[], int) RETURNS numeric[] LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $2 IS NULL THEN $1 ELSE ARRAY[$1[1] + 1, $1[2] + $2] END $f$;
CREATE OR REPLACE FUNCTION ss.avg_int(numeric[]) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT CASE WHEN $1[1] = 0 THEN NULL ELSE trunc($1[2] / $1[1])::int END $f$;
CREATE OR REPLACE FUNCTION ss.avg_num(numeric[]) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT CASE WHEN $1[1] = 0 THEN NULL ELSE $1[2] / $1[1] END $f$;
CREATE OR REPLACE AGGREGATE ss.avg(int) (sfunc = ss.avg_acc_int, stype = numeric[], finalfunc = ss.avg_int, initcond = '{0,0}');
CREATE OR REPLACE AGGREGATE ss.avg(numeric) (sfunc = ss.avg_acc, stype = numeric[], finalfunc = ss.avg_num, initcond = '{0,0}');
CREATE OR REPLACE AGGREGATE ss.avg(float8) (sfunc = float8_accum, stype = float8[], finalfunc = float8_avg, initcond = '{0,0,0}');

-- T-SQL's implicit conversions: string +, bit compared with 0/1, datetime plus days
CREATE OR REPLACE FUNCTION ss.bool_eq_int(boolean, int) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 = ($2 <> 0) $f$;
CREATE OR REPLACE FUNCTION ss.bool_ne_int(boolean, int) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 <> ($2 <> 0) $f$;
CREATE OR REPLACE FUNCTION ss.int_eq_bool(int, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $2 = ($1 <> 0) $f$;
CREATE OR REPLACE FUNCTION ss.int_ne_bool(int, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $2 <> ($1 <> 0) $f$;
CREATE OR REPLACE FUNCTION ss.bool_not(boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT NOT $1 $f$;
CREATE OR REPLACE FUNCTION ss.ts_plus(timestamp, float8) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 + $2 * interval '1 day' $f$;
CREATE OR REPLACE FUNCTION ss.ts_minus(timestamp, float8) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 - $2 * interval '1 day' $f$;
CREATE OR REPLACE FUNCTION ss.tonum(citext) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT CASE WHEN trim($1::text) = '' THEN 0 ELSE trim($1::text)::numeric END $f$;
CREATE OR REPLACE FUNCTION ss.num_eq(citext, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) = $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_ne(citext, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) <> $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_lt(citext, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) < $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_gt(citext, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) > $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_le(citext, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) <= $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_ge(citext, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) >= $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_eq(numeric, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 = ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_ne(numeric, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 <> ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_lt(numeric, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 < ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_gt(numeric, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 > ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_le(numeric, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 <= ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_ge(numeric, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 >= ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_add(citext, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) + $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_add(numeric, citext) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 + ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_sub(citext, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) - $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_sub(numeric, citext) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 - ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_mul(citext, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) * $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_mul(numeric, citext) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 * ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_div(citext, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT ss.tonum($1) / $2 $f$;
CREATE OR REPLACE FUNCTION ss.num_div(numeric, citext) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 / ss.tonum($2) $f$;
CREATE OR REPLACE FUNCTION ss.num_neg(citext) RETURNS numeric LANGUAGE sql IMMUTABLE AS $f$ SELECT - ss.tonum($1) $f$;
CREATE OR REPLACE FUNCTION ss.cat(citext, citext) RETURNS citext LANGUAGE sql IMMUTABLE AS $f$ SELECT ($1::text || $2::text)::citext $f$;
CREATE OR REPLACE FUNCTION ss.text_eq_uuid(citext, uuid) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT lower(trim(both '{}' from $1::text)) = $2::text $f$;
CREATE OR REPLACE FUNCTION ss.uuid_eq_text(uuid, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS $f$ SELECT lower(trim(both '{}' from $2::text)) = $1::text $f$;
DO $$ BEGIN CREATE OPERATOR ss.= (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_eq); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.= (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_eq); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.<> (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_ne); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.<> (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_ne); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.< (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_lt); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.< (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_lt); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.> (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_gt); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.> (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_gt); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.<= (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_le); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.<= (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_le); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.>= (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_ge); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.>= (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_ge); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.+ (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_add); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.+ (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_add); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.- (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_sub); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.- (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_sub); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.* (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_mul); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.* (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_mul); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss./ (LEFTARG = citext, RIGHTARG = numeric, FUNCTION = ss.num_div); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss./ (LEFTARG = numeric, RIGHTARG = citext, FUNCTION = ss.num_div); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.- (RIGHTARG = citext, FUNCTION = ss.num_neg); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.+ (LEFTARG = citext, RIGHTARG = citext, FUNCTION = ss.cat); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.+ (LEFTARG = bytea, RIGHTARG = bytea, FUNCTION = byteacat); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.= (LEFTARG = boolean, RIGHTARG = int, FUNCTION = ss.bool_eq_int); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.<> (LEFTARG = boolean, RIGHTARG = int, FUNCTION = ss.bool_ne_int); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.= (LEFTARG = int, RIGHTARG = boolean, FUNCTION = ss.int_eq_bool); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.<> (LEFTARG = int, RIGHTARG = boolean, FUNCTION = ss.int_ne_bool); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.~ (RIGHTARG = boolean, FUNCTION = ss.bool_not); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.+ (LEFTARG = timestamp, RIGHTARG = float8, FUNCTION = ss.ts_plus); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.- (LEFTARG = timestamp, RIGHTARG = float8, FUNCTION = ss.ts_minus); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.= (LEFTARG = citext, RIGHTARG = uuid, FUNCTION = ss.text_eq_uuid); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR ss.= (LEFTARG = uuid, RIGHTARG = citext, FUNCTION = ss.uuid_eq_text); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;

-- names and declared types of tables and columns
CREATE OR REPLACE FUNCTION ss.relname(oid) RETURNS citext LANGUAGE sql STABLE AS $f$
SELECT coalesce(nullif(obj_description($1, 'pg_class'), ''), (SELECT relname::text FROM pg_class WHERE oid = $1))::citext $f$;
CREATE OR REPLACE FUNCTION ss.pgdecl(oid, int) RETURNS text LANGUAGE sql STABLE AS $f$
SELECT CASE format_type($1, NULL) WHEN 'integer' THEN 'int' WHEN 'bigint' THEN 'bigint' WHEN 'smallint' THEN 'smallint'
  WHEN 'boolean' THEN 'bit' WHEN 'numeric' THEN 'decimal' || coalesce(substring(format_type($1, $2) from '\(.*\)'), '(38,10)')
  WHEN 'double precision' THEN 'float' WHEN 'real' THEN 'real' WHEN 'timestamp without time zone' THEN 'datetime'
  WHEN 'date' THEN 'date' WHEN 'time without time zone' THEN 'time' WHEN 'uuid' THEN 'uniqueidentifier'
  WHEN 'bytea' THEN 'varbinary(max)' ELSE 'nvarchar(max)' END $f$;
CREATE OR REPLACE FUNCTION ss.colname(oid, int) RETURNS citext LANGUAGE sql STABLE AS $f$
SELECT coalesce(nullif(split_part(col_description($1, $2), E'\t', 1), ''), (SELECT attname::text FROM pg_attribute WHERE attrelid = $1 AND attnum = $2))::citext $f$;
CREATE OR REPLACE FUNCTION ss.coldecl(oid, int) RETURNS text LANGUAGE sql STABLE AS $f$
SELECT coalesce(nullif(split_part(col_description($1, $2), E'\t', 2), ''), (SELECT ss.pgdecl(atttypid, atttypmod) FROM pg_attribute WHERE attrelid = $1 AND attnum = $2)) $f$;
CREATE OR REPLACE FUNCTION ss.typename(text) RETURNS citext LANGUAGE sql IMMUTABLE AS $f$ SELECT split_part($1, '(', 1)::citext $f$;
CREATE OR REPLACE FUNCTION ss.typelen(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN $1 LIKE '%(max)' THEN -1 WHEN split_part($1, '(', 1) IN ('nvarchar', 'nchar') THEN 2 * substring($1 from '\((\d+)')::int
  WHEN split_part($1, '(', 1) IN ('varchar', 'char', 'varbinary', 'binary') THEN substring($1 from '\((\d+)')::int
  ELSE CASE split_part($1, '(', 1) WHEN 'int' THEN 4 WHEN 'bigint' THEN 8 WHEN 'smallint' THEN 2 WHEN 'tinyint' THEN 1 WHEN 'bit' THEN 1
    WHEN 'datetime' THEN 8 WHEN 'smalldatetime' THEN 4 WHEN 'date' THEN 3 WHEN 'uniqueidentifier' THEN 16 WHEN 'float' THEN 8 WHEN 'real' THEN 4
    WHEN 'money' THEN 8 WHEN 'decimal' THEN 9 WHEN 'numeric' THEN 9 WHEN 'sysname' THEN 256 ELSE 16 END END $f$;
CREATE OR REPLACE FUNCTION ss.typeid(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE split_part($1, '(', 1) WHEN 'int' THEN 56 WHEN 'bigint' THEN 127 WHEN 'smallint' THEN 52 WHEN 'tinyint' THEN 48 WHEN 'bit' THEN 104
  WHEN 'nvarchar' THEN 231 WHEN 'varchar' THEN 167 WHEN 'nchar' THEN 239 WHEN 'char' THEN 175 WHEN 'text' THEN 35 WHEN 'ntext' THEN 99
  WHEN 'datetime' THEN 61 WHEN 'smalldatetime' THEN 58 WHEN 'datetime2' THEN 42 WHEN 'date' THEN 40 WHEN 'time' THEN 41 WHEN 'decimal' THEN 106
  WHEN 'numeric' THEN 108 WHEN 'money' THEN 60 WHEN 'smallmoney' THEN 122 WHEN 'float' THEN 62 WHEN 'real' THEN 59 WHEN 'uniqueidentifier' THEN 36
  WHEN 'varbinary' THEN 165 WHEN 'binary' THEN 173 WHEN 'image' THEN 34 WHEN 'xml' THEN 241 WHEN 'timestamp' THEN 189 WHEN 'sysname' THEN 231
  WHEN 'sql_variant' THEN 98 ELSE 231 END $f$;
CREATE OR REPLACE FUNCTION ss.usertypeid(text) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE split_part($1, '(', 1) WHEN 'sysname' THEN 256 ELSE ss.typeid($1) END $f$;
CREATE OR REPLACE FUNCTION ss.object_id(text, text) RETURNS int LANGUAGE plpgsql STABLE AS $f$
DECLARE parts text[] := string_to_array(replace(replace($2, '[', ''), ']', ''), '.'); obj text; sch text := $1; id int;
BEGIN
  IF $2 IS NULL THEN RETURN NULL; END IF;
  obj := lower(parts[array_length(parts, 1)]);
  IF array_length(parts, 1) >= 3 AND parts[array_length(parts, 1) - 2] <> '' THEN
    IF lower(parts[array_length(parts, 1) - 2]) = 'tempdb' THEN sch := 'tempdb';
    ELSE SELECT schema_name INTO sch FROM ss.databases WHERE name = parts[array_length(parts, 1) - 2]; END IF;
  END IF;
  IF left(obj, 1) = '#' THEN
    SELECT c.oid INTO id FROM pg_class c WHERE c.relname = obj AND c.relnamespace = pg_my_temp_schema();
    RETURN id;
  END IF;
  SELECT c.oid INTO id FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = sch AND c.relname = obj AND c.relkind IN ('r', 'v', 'p');
  IF id IS NULL THEN SELECT m.object_id INTO id FROM ss.modules m WHERE m.db = sch AND m.name = obj; END IF;
  IF id IS NULL THEN SELECT k.oid INTO id FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE n.nspname = sch AND k.conname = obj LIMIT 1; END IF;
  RETURN id;
END $f$;
CREATE OR REPLACE FUNCTION ss.object_name(text, int) RETURNS citext LANGUAGE sql STABLE AS $f$
SELECT coalesce((SELECT ss.relname(c.oid) FROM pg_class c WHERE c.oid = $2::oid), (SELECT m.name FROM ss.modules m WHERE m.object_id = $2)) $f$;

CREATE OR REPLACE FUNCTION ss.objectproperty(int, text) RETURNS int LANGUAGE sql STABLE AS $f$
SELECT CASE WHEN lower($2) = 'ownerid' OR NOT EXISTS (SELECT 1 FROM pg_class WHERE oid = $1::oid UNION ALL SELECT 1 FROM ss.modules WHERE object_id = $1) THEN NULL
  WHEN lower($2) IN ('execisansinullson', 'execisquotedidenton', 'isansinullson', 'isquotedidenton') THEN 1
  ELSE coalesce((SELECT CASE lower($2) WHEN 'isusertable' THEN (relkind IN ('r', 'p'))::int WHEN 'istable' THEN (relkind IN ('r', 'p'))::int
    WHEN 'isview' THEN (relkind = 'v')::int END FROM pg_class WHERE oid = $1::oid),
    (SELECT CASE lower($2) WHEN 'isprocedure' THEN (type = 'P')::int WHEN 'isscalarfunction' THEN (type = 'FN')::int END FROM ss.modules WHERE object_id = $1), 0) END $f$;

-- the catalogue views, each a function of the database's schema
CREATE OR REPLACE FUNCTION ss.tsqldefault(text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT '(' || regexp_replace(regexp_replace(regexp_replace(regexp_replace(regexp_replace($1, '::[a-z ]+(\([0-9, ]*\))?', '', 'g'),
  '^gen_random_uuid\(\)$', 'newid()'), '^ss\.', ''), '^true$', '1'), '^false$', '0') || ')' $f$;
CREATE OR REPLACE FUNCTION ss.sys_default_constraints(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int,
  type citext, type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean,
  parent_column_id int, definition text, is_system_named boolean) LANGUAGE sql STABLE AS $f$
SELECT ('DF_' || ss.relname(c.oid) || '_' || ss.colname(c.oid, d.adnum))::citext, d.oid::int, NULL::int, 1, c.oid::int, 'D'::citext, 'DEFAULT_CONSTRAINT'::citext,
  localtimestamp(3), localtimestamp(3), false, false, false, d.adnum::int, ss.tsqldefault(pg_get_expr(d.adbin, d.adrelid)), true
  FROM pg_attrdef d JOIN pg_class c ON c.oid = d.adrelid JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = $1 AND c.relkind IN ('r', 'p') $f$;
CREATE OR REPLACE FUNCTION ss.sys_check_constraints(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int,
  type citext, type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean,
  is_disabled boolean, is_not_for_replication boolean, is_not_trusted boolean, parent_column_id int, definition text, uses_database_collation boolean,
  is_system_named boolean) LANGUAGE sql STABLE AS $f$
SELECT k.conname::citext, k.oid::int, NULL::int, 1, k.conrelid::int, 'C'::citext, 'CHECK_CONSTRAINT'::citext, localtimestamp(3), localtimestamp(3), false, false, false,
  false, false, NOT k.convalidated, (CASE WHEN array_length(k.conkey, 1) = 1 THEN k.conkey[1] ELSE 0 END)::int,
  ss.tsqldefault(substring(pg_get_constraintdef(k.oid) from 7)), true, false
  FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE n.nspname = $1 AND k.contype = 'c' AND k.conname NOT LIKE 'ss\_len$%' $f$;
CREATE OR REPLACE FUNCTION ss.sys_identity_columns(text) RETURNS TABLE(object_id int, name citext, column_id int, seed_value numeric, increment_value numeric,
  last_value numeric, is_not_for_replication boolean) LANGUAGE sql STABLE AS $f$
SELECT c.oid::int, ss.colname(c.oid, a.attnum), a.attnum::int, q.seqstart::numeric, q.seqincrement::numeric, pg_sequence_last_value(q.seqrelid)::numeric, false
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace JOIN pg_attribute a ON a.attrelid = c.oid AND a.attidentity <> ''
  JOIN pg_depend p ON p.refobjid = c.oid AND p.refobjsubid = a.attnum AND p.classid = 'pg_class'::regclass AND p.deptype = 'i'
  JOIN pg_sequence q ON q.seqrelid = p.objid WHERE n.nspname = $1 $f$;
CREATE OR REPLACE FUNCTION ss.sys_foreign_key_columns(text) RETURNS TABLE(constraint_object_id int, constraint_column_id int, parent_object_id int,
  parent_column_id int, referenced_object_id int, referenced_column_id int) LANGUAGE sql STABLE AS $f$
SELECT k.oid::int, x.i::int, k.conrelid::int, x.p::int, k.confrelid::int, x.r::int
  FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace, unnest(k.conkey, k.confkey) WITH ORDINALITY x(p, r, i) WHERE n.nspname = $1 AND k.contype = 'f' $f$;
CREATE OR REPLACE FUNCTION ss.sys_objects(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int,
  type citext, type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean) LANGUAGE sql STABLE AS $f$
SELECT ss.relname(c.oid), c.oid::int, NULL::int, 1, 0, (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::citext,
  (CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'USER_TABLE' END)::citext, localtimestamp(3), localtimestamp(3), false
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = $1 AND c.relkind IN ('r', 'v', 'p')
UNION ALL
SELECT m.name, m.object_id, NULL, 1, 0, m.type::citext, (CASE m.type WHEN 'P' THEN 'SQL_STORED_PROCEDURE' WHEN 'FN' THEN 'SQL_SCALAR_FUNCTION'
  WHEN 'TF' THEN 'SQL_TABLE_VALUED_FUNCTION' WHEN 'IF' THEN 'SQL_INLINE_TABLE_VALUED_FUNCTION' ELSE 'SQL_TRIGGER' END)::citext, m.create_date, m.modify_date, false
  FROM ss.modules m WHERE m.db = $1 AND m.type <> 'V'
UNION ALL
SELECT k.conname::citext, k.oid::int, NULL, 1, k.conrelid::int, (CASE k.contype WHEN 'p' THEN 'PK' WHEN 'f' THEN 'F' WHEN 'u' THEN 'UQ' ELSE 'C' END)::citext,
  (CASE k.contype WHEN 'p' THEN 'PRIMARY_KEY_CONSTRAINT' WHEN 'f' THEN 'FOREIGN_KEY_CONSTRAINT' WHEN 'u' THEN 'UNIQUE_CONSTRAINT' ELSE 'CHECK_CONSTRAINT' END)::citext,
  localtimestamp(3), localtimestamp(3), false
  FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE n.nspname = $1 AND k.contype IN ('p', 'f', 'u', 'c') AND k.conname NOT LIKE 'ss\_len$%'
UNION ALL
SELECT name, object_id, NULL, 1, parent_object_id, type, type_desc, create_date, modify_date, false FROM ss.sys_default_constraints($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_sysobjects(text) RETURNS TABLE(name citext, id int, xtype citext, type citext, uid smallint, parent_obj int, crdate timestamp)
  LANGUAGE sql STABLE AS $f$ SELECT name, object_id, type, type, 1::smallint, parent_object_id, create_date FROM ss.sys_objects($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_tables(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int, type citext,
  type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean, lob_data_space_id int,
  filestream_data_space_id int, max_column_id_used int, lock_on_bulk_load boolean, uses_ansi_nulls boolean, is_replicated boolean, has_replication_filter boolean,
  is_merge_published boolean, is_sync_tran_subscribed boolean, has_unchecked_assembly_data boolean, text_in_row_limit int, large_value_types_out_of_row boolean,
  is_tracked_by_cdc boolean, lock_escalation smallint, lock_escalation_desc citext, is_filetable boolean, is_memory_optimized boolean, durability smallint,
  durability_desc citext, temporal_type smallint, temporal_type_desc citext, history_table_id int, is_remote_data_archive_enabled boolean, is_external boolean,
  history_retention_period int, history_retention_period_unit int, history_retention_period_unit_desc citext, is_node boolean, is_edge boolean,
  data_retention_period int, data_retention_period_unit int, data_retention_period_unit_desc citext, ledger_type smallint, ledger_type_desc citext,
  ledger_view_id int, is_dropped_ledger_table boolean)
  LANGUAGE sql STABLE AS $f$ SELECT name, object_id, principal_id, schema_id, parent_object_id, type, type_desc, create_date, modify_date, false, false, false,
  1, NULL::int, (SELECT max(attnum)::int FROM pg_attribute WHERE attrelid = object_id), false, true, false, false, false, false, false, 0, false, false,
  0::smallint, 'TABLE'::citext, false, false, 0::smallint, 'SCHEMA_AND_DATA'::citext, 0::smallint, 'NON_TEMPORAL_TABLE'::citext, NULL::int, false, false,
  NULL::int, NULL::int, NULL::citext, false, false, -1, -1, 'INFINITE'::citext, 0::smallint, 'NON_LEDGER_TABLE'::citext, NULL::int, false
  FROM ss.sys_objects($1) WHERE type = 'U' $f$;
CREATE OR REPLACE FUNCTION ss.sys_views(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int, type citext,
  type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean,
  with_check_option boolean, is_date_correlation_view boolean, is_tracked_by_cdc boolean, is_replicated boolean, has_replication_filter boolean,
  has_opaque_metadata boolean, has_unchecked_assembly_data boolean) LANGUAGE sql STABLE AS $f$
SELECT name, object_id, principal_id, schema_id, parent_object_id, type, type_desc, create_date, modify_date, false, false, false, false, false, false,
  false, false, false, false FROM ss.sys_objects($1) WHERE type = 'V' $f$;
CREATE OR REPLACE FUNCTION ss.sys_procedures(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int, type citext,
  type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean,
  is_auto_executed boolean, is_execution_replicated boolean, is_repl_serializable_subscribed boolean, skips_repl_constraints boolean) LANGUAGE sql STABLE AS $f$
SELECT name, object_id, principal_id, schema_id, parent_object_id, type, type_desc, create_date, modify_date, false, false, false, false, false, false, false
  FROM ss.sys_objects($1) WHERE type = 'P' $f$;
CREATE OR REPLACE FUNCTION ss.sys_columns(text) RETURNS TABLE(object_id int, name citext, column_id int, system_type_id int, user_type_id int,
  max_length smallint, ""precision"" smallint, scale smallint, collation_name citext, is_nullable boolean, is_ansi_padded boolean, is_rowguidcol boolean,
  is_identity boolean, is_computed boolean, is_filestream boolean, is_replicated boolean, is_non_sql_subscribed boolean, is_merge_published boolean,
  is_dts_replicated boolean, is_xml_document boolean, xml_collection_id int, default_object_id int, rule_object_id int, is_sparse boolean, is_column_set boolean,
  generated_always_type smallint, generated_always_type_desc citext, encryption_type int, encryption_type_desc citext, encryption_algorithm_name citext,
  column_encryption_key_id int, column_encryption_key_database_name citext, is_hidden boolean, is_masked boolean, graph_type int, graph_type_desc citext,
  is_data_deletion_filter_column boolean) LANGUAGE sql STABLE AS $f$
SELECT c.oid::int, ss.colname(c.oid, a.attnum), a.attnum::int, ss.typeid(ss.coldecl(c.oid, a.attnum)), ss.usertypeid(ss.coldecl(c.oid, a.attnum)),
  ss.typelen(ss.coldecl(c.oid, a.attnum))::smallint, coalesce(substring(ss.coldecl(c.oid, a.attnum) from '\((\d+),')::smallint, 0::smallint),
  coalesce(substring(ss.coldecl(c.oid, a.attnum) from ',(\d+)\)')::smallint, 0::smallint),
  (CASE WHEN ss.coldecl(c.oid, a.attnum) ~ 'char|text' THEN 'SQL_Latin1_General_CP1_CI_AS' END)::citext, NOT a.attnotnull, ss.coldecl(c.oid, a.attnum) ~ 'char|binary',
  false, a.attidentity <> '', a.attgenerated <> '', false, false, false, false, false, false, 0,
  coalesce((SELECT d.oid::int FROM pg_attrdef d WHERE d.adrelid = c.oid AND d.adnum = a.attnum), 0), 0, false, false, 0::smallint, 'NOT_APPLICABLE'::citext,
  NULL::int, NULL::citext, NULL::citext, NULL::int, NULL::citext, false, false, NULL::int, NULL::citext, false
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
  WHERE n.nspname = $1 AND c.relkind IN ('r', 'v', 'p') $f$;
CREATE OR REPLACE FUNCTION ss.sys_syscolumns(text) RETURNS TABLE(id int, name citext, colid smallint, colorder smallint, xtype int, xusertype int, length smallint, prec smallint, scale smallint, isnullable int)
  LANGUAGE sql STABLE AS $f$ SELECT object_id, name, column_id::smallint, column_id::smallint, system_type_id, user_type_id, max_length, precision, scale, is_nullable::int FROM ss.sys_columns($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_types(text) RETURNS TABLE(name citext, system_type_id int, user_type_id int, schema_id int, principal_id int,
  max_length smallint, ""precision"" smallint, scale smallint, collation_name citext, is_nullable boolean, is_user_defined boolean, is_assembly_type boolean,
  default_object_id int, rule_object_id int, is_table_type boolean) LANGUAGE sql IMMUTABLE AS $f$
SELECT t::citext, ss.typeid(t), ss.usertypeid(t), 4, NULL::int, ss.typelen(t)::smallint,
  (CASE t WHEN 'int' THEN 10 WHEN 'bigint' THEN 19 WHEN 'smallint' THEN 5 WHEN 'tinyint' THEN 3 WHEN 'bit' THEN 1 WHEN 'decimal' THEN 38 WHEN 'numeric' THEN 38
    WHEN 'money' THEN 19 WHEN 'float' THEN 53 WHEN 'real' THEN 24 WHEN 'datetime' THEN 23 ELSE 0 END)::smallint,
  (CASE t WHEN 'money' THEN 4 WHEN 'datetime' THEN 3 ELSE 0 END)::smallint,
  (CASE WHEN t ~ 'char|text' THEN 'SQL_Latin1_General_CP1_CI_AS' END)::citext, true, false, false, 0, 0, false
  FROM unnest(ARRAY['int','bigint','smallint','tinyint','bit','nvarchar','varchar','nchar','char','text','ntext','datetime','smalldatetime','datetime2',
  'date','time','decimal','numeric','money','smallmoney','float','real','uniqueidentifier','varbinary','binary','image','xml','timestamp','sql_variant','sysname']) t $f$;
CREATE OR REPLACE FUNCTION ss.sys_systypes(text) RETURNS TABLE(name citext, xtype int, xusertype int, length smallint) LANGUAGE sql IMMUTABLE AS $f$
SELECT name, system_type_id, user_type_id, max_length FROM ss.sys_types($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_indexes(text) RETURNS TABLE(object_id int, name citext, index_id int, type int, type_desc citext, is_unique boolean,
  data_space_id int, ignore_dup_key boolean, is_primary_key boolean, is_unique_constraint boolean, fill_factor smallint, is_padded boolean, is_disabled boolean,
  is_hypothetical boolean, is_ignored_in_optimization boolean, allow_row_locks boolean, allow_page_locks boolean, has_filter boolean, filter_definition text,
  compression_delay int, suppress_dup_key_messages boolean, auto_created boolean, optimize_for_sequential_key boolean) LANGUAGE sql STABLE AS $f$
SELECT x.indrelid::int, regexp_replace(i.relname, '^[^$]*[$]', '')::citext,
  (CASE WHEN x.indisprimary THEN 1 ELSE 1 + row_number() OVER (PARTITION BY x.indrelid, x.indisprimary ORDER BY i.oid) END)::int,
  CASE WHEN x.indisprimary THEN 1 ELSE 2 END, (CASE WHEN x.indisprimary THEN 'CLUSTERED' ELSE 'NONCLUSTERED' END)::citext, x.indisunique, 1, false, x.indisprimary,
  EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conindid = i.oid AND k.contype = 'u'), 0::smallint, false, false, false, false, true, true,
  x.indpred IS NOT NULL, pg_get_expr(x.indpred, x.indrelid), NULL::int, false, false, false
  FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_namespace n ON n.oid = i.relnamespace WHERE n.nspname = $1
UNION ALL
SELECT c.oid::int, NULL, 0, 0, 'HEAP'::citext, false, 1, false, false, false, 0::smallint, false, false, false, false, true, true, false, NULL, NULL, false, false, false
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = $1 AND c.relkind IN ('r', 'p') AND NOT EXISTS (SELECT 1 FROM pg_index x WHERE x.indrelid = c.oid AND x.indisprimary) $f$;
CREATE OR REPLACE FUNCTION ss.rowcount(oid) RETURNS bigint LANGUAGE plpgsql STABLE AS $f$
DECLARE n bigint; BEGIN EXECUTE 'SELECT count(*) FROM ' || $1::regclass INTO n; RETURN n; END $f$;
CREATE OR REPLACE FUNCTION ss.sys_partitions(text) RETURNS TABLE(partition_id bigint, object_id int, index_id int, partition_number int, hobt_id bigint,
  rows bigint, filestream_filegroup_id smallint, data_compression smallint, data_compression_desc citext) LANGUAGE sql STABLE AS $f$
SELECT (i.object_id::bigint << 16) + i.index_id, i.object_id, i.index_id, 1, (i.object_id::bigint << 16) + i.index_id,
  ss.rowcount(i.object_id::oid), 0::smallint, 0::smallint, 'NONE'::citext FROM ss.sys_indexes($1) i $f$;
CREATE OR REPLACE FUNCTION ss.sys_key_constraints(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int,
  type citext, type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean,
  unique_index_id int, is_system_named boolean, is_enforced boolean) LANGUAGE sql STABLE AS $f$
SELECT k.conname::citext, k.oid::int, NULL::int, 1, k.conrelid::int, (CASE k.contype WHEN 'p' THEN 'PK' ELSE 'UQ' END)::citext,
  (CASE k.contype WHEN 'p' THEN 'PRIMARY_KEY_CONSTRAINT' ELSE 'UNIQUE_CONSTRAINT' END)::citext, localtimestamp(3), localtimestamp(3), false, false, false,
  (SELECT i.index_id FROM ss.sys_indexes($1) i WHERE i.object_id = k.conrelid::int AND i.name = k.conname::citext), false, true
  FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE n.nspname = $1 AND k.contype IN ('p', 'u') $f$;
CREATE OR REPLACE FUNCTION ss.sys_stats(text) RETURNS TABLE(object_id int, name citext, stats_id int, auto_created boolean, user_created boolean,
  no_recompute boolean, has_filter boolean, filter_definition text, is_temporary boolean, is_incremental boolean) LANGUAGE sql STABLE AS $f$
SELECT object_id, name, index_id, false, false, false, has_filter, filter_definition, false, false FROM ss.sys_indexes($1) WHERE index_id > 0 $f$;
CREATE OR REPLACE FUNCTION ss.sys_index_columns(text) RETURNS TABLE(object_id int, index_id int, index_column_id int, column_id int, key_ordinal smallint,
  partition_ordinal smallint, is_descending_key boolean, is_included_column boolean, column_store_order_ordinal smallint) LANGUAGE sql STABLE AS $f$
SELECT x.indrelid::int, si.index_id, k.n::int, k.col::int, (CASE WHEN k.n <= x.indnkeyatts THEN k.n ELSE 0 END)::smallint, 0::smallint,
  (x.indoption[k.n - 1] & 1) = 1, k.n > x.indnkeyatts, 0::smallint
  FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_namespace n ON n.oid = i.relnamespace, unnest(x.indkey::int2[]) WITH ORDINALITY k(col, n),
  ss.sys_indexes($1) si WHERE n.nspname = $1 AND si.object_id = x.indrelid::int AND si.name = regexp_replace(i.relname, '^[^$]*[$]', '')::citext $f$;
CREATE OR REPLACE FUNCTION ss.sys_stats_columns(text) RETURNS TABLE(object_id int, stats_id int, stats_column_id int, column_id int) LANGUAGE sql STABLE AS $f$
SELECT object_id, index_id, key_ordinal::int, column_id FROM ss.sys_index_columns($1) WHERE key_ordinal > 0 $f$;
CREATE OR REPLACE FUNCTION ss.sys_sysindexes(text) RETURNS TABLE(id int, name citext, indid int) LANGUAGE sql STABLE AS $f$ SELECT object_id, name, index_id FROM ss.sys_indexes($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_foreign_keys(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int,
  type citext, type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean,
  referenced_object_id int, key_index_id int, is_disabled boolean, is_not_for_replication boolean, is_not_trusted boolean, delete_referential_action smallint,
  delete_referential_action_desc citext, update_referential_action smallint, update_referential_action_desc citext, is_system_named boolean)
  LANGUAGE sql STABLE AS $f$ SELECT k.conname::citext, k.oid::int, NULL::int, 1, k.conrelid::int, 'F'::citext, 'FOREIGN_KEY_CONSTRAINT'::citext,
  localtimestamp(3), localtimestamp(3), false, false, false, k.confrelid::int,
  (SELECT i.index_id FROM ss.sys_indexes($1) i WHERE i.object_id = k.confrelid::int AND i.name = regexp_replace((SELECT relname FROM pg_class WHERE oid = k.conindid), '^[^$]*[$]', '')),
  false, false, NOT k.convalidated, a.d, (CASE a.d WHEN 1 THEN 'CASCADE' WHEN 2 THEN 'SET_NULL' WHEN 3 THEN 'SET_DEFAULT' ELSE 'NO_ACTION' END)::citext,
  a.u, (CASE a.u WHEN 1 THEN 'CASCADE' WHEN 2 THEN 'SET_NULL' WHEN 3 THEN 'SET_DEFAULT' ELSE 'NO_ACTION' END)::citext, false
  FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace,
  LATERAL (SELECT greatest(strpos('acnd', k.confdeltype::text) - 1, 0)::smallint AS d, greatest(strpos('acnd', k.confupdtype::text) - 1, 0)::smallint AS u) a
  WHERE n.nspname = $1 AND k.contype = 'f' $f$;
CREATE OR REPLACE FUNCTION ss.sys_schemas(text) RETURNS TABLE(name citext, schema_id int, principal_id int) LANGUAGE sql IMMUTABLE AS $f$
SELECT * FROM (VALUES ('dbo'::citext, 1, 1), ('guest', 2, 2), ('INFORMATION_SCHEMA', 3, 3), ('sys', 4, 4)) v $f$;
CREATE OR REPLACE FUNCTION ss.sys_sql_modules(text) RETURNS TABLE(object_id int, definition text, uses_ansi_nulls boolean, uses_quoted_identifier boolean,
  is_schema_bound boolean, uses_database_collation boolean, is_recompiled boolean, null_on_null_input boolean, execute_as_principal_id int,
  uses_native_compilation boolean, inline_type boolean, is_inlineable boolean) LANGUAGE sql STABLE AS $f$
SELECT CASE WHEN type = 'V' THEN to_regclass(quote_ident(db) || '.' || quote_ident(lower(name)))::oid::int ELSE object_id END, definition,
  true, true, false, false, false, false, NULL::int, false, false, false FROM ss.modules WHERE db = $1 $f$;
CREATE OR REPLACE FUNCTION ss.sys_parameters(text) RETURNS TABLE(object_id int, name citext, parameter_id int, system_type_id int, user_type_id int, max_length smallint,
  ""precision"" smallint, scale smallint, is_output boolean, is_cursor_ref boolean, has_default_value boolean, is_xml_document boolean, default_value text,
  xml_collection_id int, is_readonly boolean, is_nullable boolean)
  LANGUAGE sql STABLE AS $f$ SELECT p.object_id, p.name, p.parameter_id, ss.typeid(p.type), ss.usertypeid(p.type), ss.typelen(p.type)::smallint,
  coalesce(substring(p.type from '\((\d+),')::smallint, 0::smallint), coalesce(substring(p.type from ',(\d+)\)')::smallint, 0::smallint), p.is_output, false, false, false,
  NULL::text, 0, false, true
  FROM ss.parameters p JOIN ss.modules m ON m.object_id = p.object_id WHERE m.db = $1 $f$;
CREATE OR REPLACE FUNCTION ss.sys_databases(text) RETURNS TABLE(name citext, database_id int, source_database_id int, owner_sid bytea, create_date timestamp,
  compatibility_level smallint, collation_name citext, user_access smallint, user_access_desc citext, is_read_only boolean, is_auto_close_on boolean,
  is_auto_shrink_on boolean, state smallint, state_desc citext, is_in_standby boolean, is_cleanly_shutdown boolean, is_supplemental_logging_enabled boolean,
  snapshot_isolation_state smallint, snapshot_isolation_state_desc citext, is_read_committed_snapshot_on boolean, recovery_model smallint,
  recovery_model_desc citext, page_verify_option smallint, page_verify_option_desc citext, is_auto_create_stats_on boolean, is_auto_update_stats_on boolean,
  is_auto_update_stats_async_on boolean, is_ansi_null_default_on boolean, is_ansi_nulls_on boolean, is_ansi_padding_on boolean, is_ansi_warnings_on boolean,
  is_arithabort_on boolean, is_concat_null_yields_null_on boolean, is_numeric_roundabort_on boolean, is_quoted_identifier_on boolean,
  is_recursive_triggers_on boolean, is_cursor_close_on_commit_on boolean, is_local_cursor_default boolean, is_fulltext_enabled boolean, is_trustworthy_on boolean,
  is_db_chaining_on boolean, is_parameterization_forced boolean, is_master_key_encrypted_by_server boolean, is_published boolean, is_subscribed boolean,
  is_merge_published boolean, is_distributor boolean, is_sync_with_backup boolean, service_broker_guid uuid, is_broker_enabled boolean, log_reuse_wait smallint,
  log_reuse_wait_desc citext, is_date_correlation_on boolean, is_cdc_enabled boolean, is_encrypted boolean, is_honor_broker_priority_on boolean,
  replica_id uuid, group_database_id uuid, default_language_lcid smallint, default_language_name citext, default_fulltext_language_lcid int,
  default_fulltext_language_name citext, is_nested_triggers_on boolean, is_transform_noise_words_on boolean, two_digit_year_cutoff smallint,
  containment smallint, containment_desc citext, target_recovery_time_in_seconds int, delayed_durability smallint, delayed_durability_desc citext,
  is_memory_optimized_elevate_to_snapshot_on boolean, is_federation_member boolean, is_remote_data_archive_enabled boolean, is_mixed_page_allocation_on boolean,
  is_temporal_history_retention_enabled boolean, catalog_collation_type int, catalog_collation_type_desc citext, physical_database_name citext,
  is_result_set_caching_on boolean, is_accelerated_database_recovery_on boolean, is_tempdb_spill_to_remote_store boolean, is_stale_page_detection_on boolean,
  is_memory_optimized_enabled boolean, is_query_store_on boolean, is_auto_create_stats_incremental_on boolean)
  LANGUAGE sql STABLE AS $f$ SELECT name, database_id, NULL::int, NULL::bytea, create_date, 150::smallint, 'SQL_Latin1_General_CP1_CI_AS'::citext, 0::smallint,
  'MULTI_USER'::citext, false, false, false, 0::smallint, 'ONLINE'::citext, false, true, false, 0::smallint, 'OFF'::citext, false, 3::smallint, 'SIMPLE'::citext,
  2::smallint, 'CHECKSUM'::citext, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
  false, false, false, false, false, false, NULL::uuid, false, 0::smallint, 'NOTHING'::citext, false, false, false, false, NULL::uuid, NULL::uuid,
  1033::smallint, 'us_english'::citext, 1033, 'English'::citext, true, false, 2049::smallint, 0::smallint, 'NONE'::citext, 60, 0::smallint, 'DISABLED'::citext,
  false, false, false, false, false, 0, 'DATABASE_DEFAULT'::citext, name, false, false, false, false, false, false, false
  FROM ss.databases ORDER BY database_id $f$;
CREATE OR REPLACE FUNCTION ss.sys_sysdatabases(text) RETURNS TABLE(name citext, dbid smallint, sid uuid, mode smallint, status int, crdate timestamp, cmptlevel smallint, filename citext)
  LANGUAGE sql STABLE AS $f$ SELECT name, database_id::smallint, NULL::uuid, 0::smallint, 65536, create_date, 150::smallint, coalesce(filename, name || '.mdf')::citext
  FROM ss.databases ORDER BY database_id $f$;
CREATE OR REPLACE FUNCTION ss.sys_servers(text) RETURNS TABLE(server_id int, name citext, product citext, provider citext, data_source citext, is_linked boolean)
  LANGUAGE sql STABLE AS $f$ SELECT 0, $1::citext, 'SQL Server'::citext, 'SQLNCLI'::citext, $1::citext, false
  UNION ALL SELECT server_id, name, product::citext, provider::citext, data_source::citext, is_linked FROM ss.servers $f$;
CREATE OR REPLACE FUNCTION ss.sys_syslogins(text) RETURNS TABLE(name citext, loginname citext, sid uuid, createdate timestamp, dbname citext, password citext, sysadmin int, isntname int, hasaccess int)
  LANGUAGE sql STABLE AS $f$ SELECT name, name, sid, create_date, default_database, NULL::citext, sysadmin::int, 0, 1 FROM ss.logins $f$;
CREATE OR REPLACE FUNCTION ss.sys_server_principals(text) RETURNS TABLE(name citext, principal_id int, sid uuid, type citext, type_desc citext, is_disabled boolean, create_date timestamp, default_database_name citext)
  LANGUAGE sql STABLE AS $f$ SELECT name, principal_id, sid, 'S'::citext, 'SQL_LOGIN'::citext, is_disabled, create_date, default_database FROM ss.logins $f$;
CREATE OR REPLACE FUNCTION ss.sys_sql_logins(text) RETURNS TABLE(name citext, principal_id int, sid uuid, type citext, type_desc citext, is_disabled boolean, create_date timestamp, default_database_name citext)
  LANGUAGE sql STABLE AS $f$ SELECT * FROM ss.sys_server_principals($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_database_principals(text) RETURNS TABLE(name citext, principal_id int, type citext, type_desc citext, default_schema_name citext, sid uuid,
  create_date timestamp, modify_date timestamp, owning_principal_id int, is_fixed_role boolean, authentication_type int, authentication_type_desc citext,
  default_language_name citext, default_language_lcid int, allow_encrypted_value_modifications boolean)
  LANGUAGE sql STABLE AS $f$ SELECT p.*, localtimestamp(3), localtimestamp(3), NULL::int, false, 1, 'INSTANCE'::citext, NULL::citext, NULL::int, false
  FROM (SELECT 'dbo'::citext, 1, 'S'::citext, 'SQL_USER'::citext, 'dbo'::citext, NULL::uuid
  UNION ALL SELECT u.name, u.principal_id + 4, 'S'::citext, 'SQL_USER'::citext, 'dbo'::citext, l.sid FROM ss.users u LEFT JOIN ss.logins l ON l.name = u.login WHERE u.db = $1) p $f$;
CREATE OR REPLACE FUNCTION ss.sys_sysusers(text) RETURNS TABLE(uid smallint, name citext, sid uuid, islogin int, issqluser int)
  LANGUAGE sql STABLE AS $f$ SELECT principal_id::smallint, name, sid, 1, 1 FROM ss.sys_database_principals($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_configurations(text) RETURNS TABLE(configuration_id int, name citext, value int, minimum int, maximum int, value_in_use int,
  is_dynamic boolean, is_advanced boolean) LANGUAGE sql STABLE AS $f$
SELECT coalesce(d.id, 0), coalesce(c.name, d.name::citext), coalesce(c.value, d.value), 0, 2147483647, coalesce(c.value, d.value), true, false
  FROM (VALUES (115, 'nested triggers', 1), (124, 'default language', 0), (1126, 'default full-text language', 1033), (1127, 'two digit year cutoff', 2049),
  (1555, 'transform noise words', 0)) d(id, name, value) FULL JOIN ss.configurations c ON c.name = d.name::citext $f$;
CREATE OR REPLACE FUNCTION ss.sys_database_scoped_configurations(text) RETURNS TABLE(configuration_id int, name citext, value int, value_for_secondary int,
  is_value_default boolean) LANGUAGE sql IMMUTABLE AS $f$
SELECT * FROM (VALUES (1, 'MAXDOP'::citext, 0, NULL::int, true), (2, 'LEGACY_CARDINALITY_ESTIMATION', 0, NULL, true), (3, 'PARAMETER_SNIFFING', 1, NULL, true),
  (4, 'QUERY_OPTIMIZER_HOTFIXES', 0, NULL, true)) v $f$;
CREATE OR REPLACE FUNCTION ss.sys_sql_expression_dependencies(text) RETURNS TABLE(referencing_id int, referencing_minor_id int, referencing_class smallint,
  referenced_id int, referenced_minor_id int, referenced_class smallint, referenced_entity_name citext, referenced_schema_name citext,
  referenced_database_name citext, referenced_server_name citext, is_schema_bound_reference boolean, is_caller_dependent boolean, is_ambiguous boolean)
  LANGUAGE sql STABLE AS $f$
SELECT DISTINCT v.oid::int, 0, 1::smallint, d.refobjid::int, 0, 1::smallint, ss.relname(d.refobjid), 'dbo'::citext, NULL::citext, NULL::citext, false, false, false
  FROM pg_class v JOIN pg_namespace n ON n.oid = v.relnamespace JOIN pg_rewrite r ON r.ev_class = v.oid
  JOIN pg_depend d ON d.objid = r.oid AND d.classid = 'pg_rewrite'::regclass AND d.refclassid = 'pg_class'::regclass AND d.refobjid <> v.oid
  WHERE n.nspname = $1 AND v.relkind = 'v' $f$;
CREATE OR REPLACE FUNCTION ss.sys_syslanguages(text) RETURNS TABLE(langid smallint, dateformat citext, datefirst smallint, name citext, alias citext, lcid int,
  msglangid smallint) LANGUAGE sql IMMUTABLE AS $f$ SELECT 0::smallint, 'mdy'::citext, 7::smallint, 'us_english'::citext, 'English'::citext, 1033, 1033::smallint $f$;
CREATE OR REPLACE FUNCTION ss.sys_all_objects(text) RETURNS TABLE(name citext, object_id int, principal_id int, schema_id int, parent_object_id int,
  type citext, type_desc citext, create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_published boolean, is_schema_published boolean)
  LANGUAGE sql STABLE AS $f$ SELECT name, object_id, principal_id, schema_id, parent_object_id, type, type_desc, create_date, modify_date, is_ms_shipped, false, false
  FROM ss.sys_objects($1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_master_files(text) RETURNS TABLE(database_id int, file_id int, file_guid uuid, type smallint, type_desc citext, data_space_id int,
  name citext, physical_name citext, state smallint, state_desc citext, size int, max_size int, growth int, is_media_read_only boolean, is_read_only boolean,
  is_sparse boolean, is_percent_growth boolean, is_name_reserved boolean)
  LANGUAGE sql STABLE AS $f$ SELECT d.database_id, f.id, NULL::uuid, (f.id - 1)::smallint, (CASE f.id WHEN 1 THEN 'ROWS' ELSE 'LOG' END)::citext, 2 - f.id,
  (d.name || CASE f.id WHEN 1 THEN '' ELSE '_log' END)::citext,
  (CASE f.id WHEN 1 THEN coalesce(d.filename, d.name || '.mdf') ELSE regexp_replace(coalesce(d.filename, d.name || '.mdf'), '[.][^./]*$', '') || '_log.ldf' END)::citext,
  0::smallint, 'ONLINE'::citext, 1024, -1, 128, false, false, false, false, false FROM ss.databases d CROSS JOIN (VALUES (1), (2)) f(id) $f$;
CREATE OR REPLACE FUNCTION ss.sys_database_files(text) RETURNS TABLE(file_id int, file_guid uuid, type smallint, type_desc citext, data_space_id int, name citext,
  physical_name citext, state smallint, state_desc citext, size int, max_size int, growth int, is_media_read_only boolean, is_read_only boolean,
  is_sparse boolean, is_percent_growth boolean, is_name_reserved boolean)
  LANGUAGE sql STABLE AS $f$ SELECT file_id, file_guid, type, type_desc, data_space_id, name, physical_name, state, state_desc, size, max_size, growth,
  is_media_read_only, is_read_only, is_sparse, is_percent_growth, is_name_reserved FROM ss.sys_master_files($1)
  WHERE database_id = (SELECT database_id FROM ss.databases WHERE schema_name = $1) $f$;
CREATE OR REPLACE FUNCTION ss.sys_dm_os_host_info(text) RETURNS TABLE(host_platform citext, host_distribution citext, host_release citext,
  host_service_pack_level citext, host_sku int, os_language_version int, host_architecture citext)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT 'Windows'::citext, 'Windows Server 2019 Standard'::citext, '10.0'::citext, ''::citext, 7, 1033, 'X64'::citext $f$;
CREATE OR REPLACE FUNCTION ss.sys_filegroups(text) RETURNS TABLE(name citext, data_space_id int, type citext, type_desc citext, is_default boolean,
  is_system boolean, filegroup_guid uuid, log_filegroup_id int, is_read_only boolean, is_autogrow_all_files boolean)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT 'PRIMARY'::citext, 1, 'FG'::citext, 'ROWS_FILEGROUP'::citext, true, false, NULL::uuid, NULL::int, false, false $f$;
CREATE OR REPLACE FUNCTION ss.sys_data_spaces(text) RETURNS TABLE(name citext, data_space_id int, type citext, type_desc citext, is_default boolean, is_system boolean)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT 'PRIMARY'::citext, 1, 'FG'::citext, 'ROWS_FILEGROUP'::citext, true, false $f$;
CREATE OR REPLACE FUNCTION ss.sys_partition_functions(text) RETURNS TABLE(name citext, function_id int, type citext, type_desc citext, fanout int,
  boundary_value_on_right boolean, is_system boolean, create_date timestamp, modify_date timestamp)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT NULL::citext, NULL::int, NULL::citext, NULL::citext, NULL::int, NULL::boolean, NULL::boolean, NULL::timestamp, NULL::timestamp WHERE false $f$;
CREATE OR REPLACE FUNCTION ss.sys_partition_parameters(text) RETURNS TABLE(function_id int, parameter_id int, system_type_id int, max_length smallint,
  ""precision"" smallint, scale smallint, collation_name citext, user_type_id int)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT NULL::int, NULL::int, NULL::int, NULL::smallint, NULL::smallint, NULL::smallint, NULL::citext, NULL::int WHERE false $f$;
CREATE OR REPLACE FUNCTION ss.sys_partition_schemes(text) RETURNS TABLE(name citext, data_space_id int, type citext, type_desc citext, is_default boolean,
  is_system boolean, function_id int) LANGUAGE sql IMMUTABLE AS $f$
SELECT NULL::citext, NULL::int, NULL::citext, NULL::citext, NULL::boolean, NULL::boolean, NULL::int WHERE false $f$;
CREATE OR REPLACE FUNCTION ss.sys_destination_data_spaces(text) RETURNS TABLE(partition_scheme_id int, destination_id int, data_space_id int)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT NULL::int, NULL::int, NULL::int WHERE false $f$;
CREATE OR REPLACE FUNCTION ss.sys_triggers(text) RETURNS TABLE(name citext, object_id int, parent_class smallint, parent_id int, type citext, type_desc citext,
  create_date timestamp, modify_date timestamp, is_ms_shipped boolean, is_disabled boolean, is_not_for_replication boolean, is_instead_of_trigger boolean)
  LANGUAGE sql IMMUTABLE AS $f$ SELECT NULL::citext, NULL::int, NULL::smallint, NULL::int, NULL::citext, NULL::citext, NULL::timestamp, NULL::timestamp,
  NULL::boolean, NULL::boolean, NULL::boolean, NULL::boolean WHERE false $f$;
CREATE OR REPLACE FUNCTION ss.info_tables(text) RETURNS TABLE(table_catalog citext, table_schema citext, table_name citext, table_type citext) LANGUAGE sql STABLE AS $f$
SELECT (SELECT d.name FROM ss.databases d WHERE d.schema_name = $1), 'dbo'::citext, ss.relname(c.oid), (CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'BASE TABLE' END)::citext
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = $1 AND c.relkind IN ('r', 'v', 'p') $f$;
CREATE OR REPLACE FUNCTION ss.info_columns(text) RETURNS TABLE(table_catalog citext, table_schema citext, table_name citext, column_name citext, ordinal_position int,
  column_default citext, is_nullable citext, data_type citext, character_maximum_length int, numeric_precision smallint, numeric_scale int) LANGUAGE sql STABLE AS $f$
SELECT (SELECT d.name FROM ss.databases d WHERE d.schema_name = $1), 'dbo'::citext, ss.relname(c.oid), ss.colname(c.oid, a.attnum),
  row_number() OVER (PARTITION BY c.oid ORDER BY a.attnum)::int, pg_get_expr(df.adbin, df.adrelid)::citext,
  (CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END)::citext, ss.typename(ss.coldecl(c.oid, a.attnum)),
  CASE WHEN ss.typename(ss.coldecl(c.oid, a.attnum)) ~* 'char|binary' THEN CASE WHEN ss.coldecl(c.oid, a.attnum) LIKE '%(max)' THEN -1
    ELSE substring(ss.coldecl(c.oid, a.attnum) from '\((\d+)')::int END END,
  substring(ss.coldecl(c.oid, a.attnum) from '\((\d+),')::smallint, substring(ss.coldecl(c.oid, a.attnum) from ',(\d+)\)')::int
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
  LEFT JOIN pg_attrdef df ON df.adrelid = c.oid AND df.adnum = a.attnum
  WHERE n.nspname = $1 AND c.relkind IN ('r', 'v', 'p') $f$;
CREATE OR REPLACE FUNCTION ss.info_routines(text) RETURNS TABLE(specific_name citext, routine_catalog citext, routine_schema citext, routine_name citext, routine_type citext, routine_definition text)
  LANGUAGE sql STABLE AS $f$ SELECT m.name, (SELECT d.name FROM ss.databases d WHERE d.schema_name = $1), 'dbo'::citext, m.name,
  (CASE WHEN m.type = 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END)::citext, m.definition FROM ss.modules m WHERE m.db = $1 AND m.type NOT IN ('TR', 'V') $f$;
CREATE OR REPLACE FUNCTION ss.info_views(text) RETURNS TABLE(table_catalog citext, table_schema citext, table_name citext, view_definition text)
  LANGUAGE sql STABLE AS $f$ SELECT table_catalog, table_schema, table_name, NULL::text FROM ss.info_tables($1) WHERE table_type = 'VIEW' $f$;
CREATE OR REPLACE FUNCTION ss.info_schemata(text) RETURNS TABLE(catalog_name citext, schema_name citext) LANGUAGE sql STABLE AS $f$
SELECT (SELECT d.name FROM ss.databases d WHERE d.schema_name = $1), 'dbo'::citext $f$;
";
    }
}
