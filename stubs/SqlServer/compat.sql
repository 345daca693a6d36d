-- Stand-in for SQL Server: the functions, operators and behaviour of SQL Server that the site's
-- T-SQL leans on, made in PostgreSQL. Loaded once into the database by the postgres superuser.
CREATE EXTENSION IF NOT EXISTS citext;
CREATE EXTENSION IF NOT EXISTS pgcrypto;

CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
CREATE FUNCTION scope_identity() RETURNS numeric LANGUAGE sql AS 'SELECT lastval()::numeric';
CREATE FUNCTION month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::int';
CREATE FUNCTION year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';

-- Date parts as SQL Server names them; weeks start on Sunday (us_english, DATEFIRST 7).
CREATE FUNCTION tsql_unit(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower($1) WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
    WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' ELSE lower($1) END $$;

CREATE FUNCTION datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql_unit($1)
    WHEN 'weekday' THEN extract(dow FROM $2)::int + 1
    WHEN 'week' THEN (extract(doy FROM $2)::int - 1 + extract(dow FROM date_trunc('year', $2))::int) / 7 + 1
    ELSE date_part(tsql_unit($1), $2)::int END $$;

CREATE FUNCTION datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql_unit($1) WHEN 'weekday' THEN to_char($2, 'FMDay') WHEN 'month' THEN to_char($2, 'FMMonth')
    ELSE datepart($1, $2)::text END $$;

CREATE FUNCTION dateadd(text, int, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT $3 + $2 * ('1 ' || tsql_unit($1))::interval $$;

-- DATEDIFF counts the unit's boundaries crossed between the two dates.
CREATE FUNCTION datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql_unit($1)
    WHEN 'year' THEN extract(year FROM $3)::int - extract(year FROM $2)::int
    WHEN 'month' THEN (extract(year FROM $3)::int - extract(year FROM $2)::int) * 12 + extract(month FROM $3)::int - extract(month FROM $2)::int
    WHEN 'day' THEN $3::date - $2::date
    WHEN 'week' THEN (($3::date - extract(dow FROM $3)::int) - ($2::date - extract(dow FROM $2)::int)) / 7
    ELSE ((extract(epoch FROM date_trunc(tsql_unit($1), $3)) - extract(epoch FROM date_trunc(tsql_unit($1), $2)))
      / extract(epoch FROM ('1 ' || tsql_unit($1))::interval))::int END $$;

-- CONVERT(VARCHAR, x [, style])
CREATE FUNCTION tsql_varchar(timestamp, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT to_char($1, CASE $2 WHEN 101 THEN 'MM/DD/YYYY' WHEN 103 THEN 'DD/MM/YYYY' WHEN 106 THEN 'DD Mon YYYY'
    WHEN 108 THEN 'HH24:MI:SS' WHEN 110 THEN 'MM-DD-YYYY' ELSE 'Mon DD YYYY FMHH12:MIAM' END) $$;
CREATE FUNCTION tsql_varchar(timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT tsql_varchar($1, 0)';
CREATE FUNCTION tsql_varchar(bytea) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT convert_from($1, 'UTF8')$$;
CREATE FUNCTION tsql_varchar(anyelement) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';

-- '+' joins strings (NULL when one side is NULL), unary '+', datetime + n days.
CREATE FUNCTION tsql_same(text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
CREATE OPERATOR + (RIGHTARG = text, FUNCTION = tsql_same);
CREATE FUNCTION tsql_add_days(timestamp, int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT $1 + $2 * interval '1 day'$$;
CREATE OPERATOR + (LEFTARG = timestamp, RIGHTARG = int, FUNCTION = tsql_add_days);

-- bit columns compared with 0 and 1, and given 0 and 1.
CREATE FUNCTION tsql_bit_eq(boolean, int) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = int, FUNCTION = tsql_bit_eq);
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'int'::regtype AND casttarget = 'boolean'::regtype;

-- LIKE on a number column matches its digits.
CREATE FUNCTION tsql_like(bigint, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::text LIKE $2';
CREATE FUNCTION tsql_like(int, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::text LIKE $2';
CREATE OPERATOR ~~ (LEFTARG = int, RIGHTARG = text, FUNCTION = tsql_like);
CREATE OPERATOR ~~ (LEFTARG = bigint, RIGHTARG = text, FUNCTION = tsql_like);

-- A string compared with a number is read as a number, an empty one as 0.
CREATE FUNCTION tsql_int(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$SELECT COALESCE(NULLIF(btrim($1), ''), '0')::int$$;
CREATE FUNCTION tsql_int_eq(int, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = tsql_int($2)';
CREATE FUNCTION tsql_int_ne(int, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> tsql_int($2)';
CREATE OPERATOR = (LEFTARG = int, RIGHTARG = text, FUNCTION = tsql_int_eq);
CREATE OPERATOR <> (LEFTARG = int, RIGHTARG = text, FUNCTION = tsql_int_ne);

-- ENCRYPTBYPASSPHRASE / DECRYPTBYPASSPHRASE: NULL for a wrong passphrase.
CREATE FUNCTION encryptbypassphrase(text, text) RETURNS bytea LANGUAGE sql AS
  $$SELECT pgp_sym_encrypt_bytea(convert_to($2, 'UTF8'), $1)$$;
CREATE FUNCTION decryptbypassphrase(text, bytea) RETURNS bytea LANGUAGE plpgsql AS $$
BEGIN
  RETURN pgp_sym_decrypt_bytea($2, $1);
EXCEPTION WHEN others THEN
  RETURN NULL;
END $$;

-- TIMESTAMP (rowversion) columns: a number, unique in the database, new on every insert and update.
CREATE DOMAIN tsql_rowversion AS bigint;
-- A counter row, not a sequence, so that SCOPE_IDENTITY (lastval) still gives the row's identity.
CREATE TABLE tsql_rowversion_counter (n bigint NOT NULL);
INSERT INTO tsql_rowversion_counter VALUES (0);
CREATE FUNCTION tsql_rowversion_set() RETURNS trigger LANGUAGE plpgsql AS $$
DECLARE v bigint;
BEGIN
  UPDATE tsql_rowversion_counter SET n = n + 1 RETURNING n INTO v;
  NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], v));
  RETURN NEW;
END $$;
CREATE FUNCTION tsql_rowversion_attach() RETURNS event_trigger LANGUAGE plpgsql AS $$
DECLARE r record;
BEGIN
  FOR r IN SELECT c.oid::regclass AS tab, a.attname FROM pg_event_trigger_ddl_commands() d
      JOIN pg_class c ON c.oid = d.objid JOIN pg_attribute a ON a.attrelid = c.oid
      WHERE d.command_tag = 'CREATE TABLE' AND a.atttypid = 'tsql_rowversion'::regtype LOOP
    EXECUTE format('CREATE TRIGGER tsql_rowversion BEFORE INSERT OR UPDATE ON %s FOR EACH ROW EXECUTE FUNCTION tsql_rowversion_set(%L)', r.tab, r.attname);
  END LOOP;
END $$;
CREATE EVENT TRIGGER tsql_rowversion ON ddl_command_end WHEN TAG IN ('CREATE TABLE') EXECUTE FUNCTION tsql_rowversion_attach();
GRANT SELECT, UPDATE ON tsql_rowversion_counter TO PUBLIC;
