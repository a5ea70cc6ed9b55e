-- Tables and stored procedures (PostgreSQL functions in schema dbo) that the rule managers, the
-- authorization provider and the logging provider call. Safe to load again: data is kept.
CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE IF NOT EXISTS dbo.aspnet_AuthorizationRules (
    "RuleID"     serial PRIMARY KEY,
    "Name"       varchar(256) NOT NULL UNIQUE,
    "Expression" text NOT NULL,
    "Describe"   text
);

CREATE TABLE IF NOT EXISTS dbo.aspnet_Logs (
    "LogID"   serial PRIMARY KEY,
    "Type"    int NOT NULL,
    "Message" text,
    "LogDate" timestamp NOT NULL DEFAULT LOCALTIMESTAMP
);

-- Writing functions give back the number of rows they wrote; a function's result type cannot be
-- replaced, so they are dropped first.
DROP FUNCTION IF EXISTS dbo.aspnet_Rule_InsertRule, dbo.aspnet_Rule_UpdateRuleByName,
    dbo.aspnet_Rule_DeleteRuleByName, dbo.aspnet_Log_AddLog;
CREATE OR REPLACE FUNCTION dbo.aspnet_Rule_GetRuleByName("Name" varchar)
RETURNS SETOF dbo.aspnet_AuthorizationRules LANGUAGE sql AS $$
    SELECT * FROM dbo.aspnet_AuthorizationRules WHERE "Name" = $1
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Rule_GetAllRules()
RETURNS SETOF dbo.aspnet_AuthorizationRules LANGUAGE sql AS $$
    SELECT * FROM dbo.aspnet_AuthorizationRules ORDER BY "RuleID"
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Rule_InsertRule("Name" varchar, "Expression" text, "Describe" text DEFAULT NULL)
RETURNS TABLE("RowsAffected" int) LANGUAGE sql AS $$
    WITH written AS (INSERT INTO dbo.aspnet_AuthorizationRules ("Name", "Expression", "Describe") VALUES ($1, $2, $3)
        ON CONFLICT ("Name") DO NOTHING RETURNING 1)
    SELECT count(*)::int FROM written
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Rule_UpdateRuleByName("Name" varchar, "Expression" text, "Describe" text DEFAULT NULL)
RETURNS TABLE("RowsAffected" int) LANGUAGE sql AS $$
    WITH written AS (UPDATE dbo.aspnet_AuthorizationRules SET "Expression" = $2, "Describe" = COALESCE($3, "Describe")
        WHERE "Name" = $1 RETURNING 1)
    SELECT count(*)::int FROM written
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Rule_DeleteRuleByName("Name" varchar)
RETURNS TABLE("RowsAffected" int) LANGUAGE sql AS $$
    WITH written AS (DELETE FROM dbo.aspnet_AuthorizationRules WHERE "Name" = $1 RETURNING 1)
    SELECT count(*)::int FROM written
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Log_AddLog("Type" int, "Message" text)
RETURNS TABLE("RowsAffected" int) LANGUAGE sql AS $$
    WITH written AS (INSERT INTO dbo.aspnet_Logs ("Type", "Message") VALUES ($1, $2) RETURNING 1)
    SELECT count(*)::int FROM written
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Log_GetLogByID("LogID" int)
RETURNS SETOF dbo.aspnet_Logs LANGUAGE sql AS $$
    SELECT * FROM dbo.aspnet_Logs WHERE "LogID" = $1
$$;

-- One page of the logs of a type written between two dates, oldest first; PageIndex counts from 0.
CREATE OR REPLACE FUNCTION dbo.aspnet_Log_GetLogs("PageIndex" int, "PageSize" int, "BeginDate" timestamp, "EndDate" timestamp, "Type" int)
RETURNS SETOF dbo.aspnet_Logs LANGUAGE sql AS $$
    SELECT * FROM dbo.aspnet_Logs WHERE "Type" = $5 AND "LogDate" BETWEEN $3 AND $4
    ORDER BY "LogDate", "LogID" LIMIT $2 OFFSET $1 * $2
$$;

CREATE OR REPLACE FUNCTION dbo.aspnet_Log_GetLogCount("BeginDate" timestamp, "EndDate" timestamp, "Type" int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM dbo.aspnet_Logs WHERE "Type" = $3 AND "LogDate" BETWEEN $1 AND $2
$$;
