-- Seed data of the SQL Server stand-in (SqlServerStandIn.cs), run by SQLite.
-- Each database is one attached SQLite schema; catalog view sys.X is the table sys_X.
-- @databases master|Sales|Bob's]Db

-- @database-tables: made in every database
CREATE TABLE sys_sysobjects (name NVARCHAR COLLATE NOCASE, id INT, type NVARCHAR, uid INT);
CREATE TABLE sys_schemas (name NVARCHAR COLLATE NOCASE, schema_id INT);
CREATE TABLE sys_database_principals (name NVARCHAR COLLATE NOCASE, principal_id INT, type NVARCHAR, type_desc NVARCHAR, sid NVARCHAR);
CREATE TABLE sys_xml_schema_collections (xml_collection_id INT, name NVARCHAR COLLATE NOCASE, principal_id INT);
CREATE TABLE sys_service_message_types (name NVARCHAR COLLATE NOCASE, message_type_id INT, principal_id INT, validation NVARCHAR, xml_collection_id INT);
CREATE TABLE sys_service_contracts (name NVARCHAR COLLATE NOCASE, service_contract_id INT, principal_id INT);
CREATE TABLE sys_service_queues (name NVARCHAR COLLATE NOCASE, object_id INT);
CREATE TABLE sys_services (name NVARCHAR COLLATE NOCASE, service_id INT, principal_id INT, service_queue_id INT);
CREATE TABLE sys_service_contract_usages (service_id INT, service_contract_id INT);
CREATE TABLE sys_remote_service_bindings (name NVARCHAR COLLATE NOCASE, remote_service_binding_id INT, principal_id INT, remote_service_name NVARCHAR COLLATE NOCASE, remote_principal_id INT, is_anonymous_on BIT);
CREATE TABLE sys_triggers (name NVARCHAR COLLATE NOCASE, object_id INT, parent_class_desc NVARCHAR, is_ms_shipped BIT);
CREATE TABLE sys_trigger_events (object_id INT, type INT, type_desc NVARCHAR);
CREATE TABLE sys_all_sql_modules (object_id INT, definition NVARCHAR);

-- @server-tables: made in master only
CREATE TABLE sys_sysdatabases (name NVARCHAR COLLATE NOCASE, dbid INT);
CREATE TABLE sys_server_principals (name NVARCHAR COLLATE NOCASE, principal_id INT, type NVARCHAR, type_desc NVARCHAR);
CREATE TABLE sys_server_triggers (name NVARCHAR COLLATE NOCASE, object_id INT, parent_class_desc NVARCHAR);
CREATE TABLE sys_server_trigger_events (object_id INT, type INT, type_desc NVARCHAR);
CREATE TABLE sys_server_sql_modules (object_id INT, definition NVARCHAR);

-- @rows
INSERT INTO master.sys_server_principals VALUES ('sa', 1, 'S', 'SQL_LOGIN'), ('appLogin', 2, 'S', 'SQL_LOGIN'), ('public', 3, 'R', 'SERVER_ROLE'), ('auditLogin', 4, 'S', 'SQL_LOGIN');
INSERT INTO master.sys_server_triggers VALUES ('trgServerAudit', 901, 'SERVER');
INSERT INTO master.sys_server_trigger_events VALUES (901, 24, 'CREATE_LOGIN'), (901, 25, 'ALTER_LOGIN');
INSERT INTO master.sys_server_sql_modules VALUES (901, 'CREATE TRIGGER [trgServerAudit]' || char(13, 10) || 'ON ALL SERVER' || char(13, 10)
  || 'WITH EXECUTE AS ''auditLogin''' || char(13, 10) || 'FOR CREATE_LOGIN, ALTER_LOGIN' || char(13, 10) || 'AS PRINT ''login changed''');

INSERT INTO Sales.sys_schemas VALUES ('dbo', 1), ('audit', 5);
INSERT INTO Sales.sys_sysobjects VALUES ('Orders', 101, 'U', 1), ('Customers', 102, 'U', 1), ('OrderTotals', 103, 'V', 1), ('OrderLog', 104, 'U', 5);
INSERT INTO Sales.sys_database_principals VALUES
  ('public', 0, 'R', 'DATABASE_ROLE', NULL), ('dbo', 1, 'S', 'SQL_USER', '0x01'), ('guest', 2, 'S', 'SQL_USER', '0x00'),
  ('INFORMATION_SCHEMA', 3, 'S', 'SQL_USER', NULL), ('salesUser', 5, 'S', 'SQL_USER', '0x05'), ('remoteUser', 6, 'S', 'SQL_USER', '0x06'),
  ('db_owner', 16384, 'R', 'DATABASE_ROLE', '0x4000');
INSERT INTO Sales.sys_xml_schema_collections VALUES (1, 'sys', 4), (65536, 'OrderSchema', 1);
INSERT INTO Sales.sys_service_message_types VALUES
  ('DEFAULT', 14, 1, 'N ', NULL), ('OrderRequest', 65536, 5, 'X ', 65536), ('OrderReply', 65537, 1, 'E ', NULL), ('OrderNote', 65538, 1, 'X ', NULL);
INSERT INTO Sales.sys_service_contracts VALUES ('DEFAULT', 6, 1), ('OrderContract', 65536, 1), ('ReplyContract', 65537, 1);
INSERT INTO Sales.sys_service_queues VALUES ('OrderQueue', 201), ('ReplyQueue', 202);
INSERT INTO Sales.sys_services VALUES ('OrderService', 65536, 1, 201), ('ReplyService', 65537, 1, 202);
INSERT INTO Sales.sys_service_contract_usages VALUES (65536, 65536), (65537, 65537);
INSERT INTO Sales.sys_remote_service_bindings VALUES ('OrderBinding', 65536, 1, 'OrderService', 6, 1);
INSERT INTO Sales.sys_triggers VALUES ('trgSalesDdl', 301, 'DATABASE', 0);
INSERT INTO Sales.sys_trigger_events VALUES (301, 21, 'CREATE_TABLE'), (301, 23, 'DROP_TABLE');
INSERT INTO Sales.sys_all_sql_modules VALUES (301, 'CREATE TRIGGER [trgSalesDdl]' || char(13, 10) || 'ON DATABASE' || char(13, 10)
  || 'WITH EXECUTE AS SELF' || char(13, 10) || 'FOR CREATE_TABLE, DROP_TABLE' || char(13, 10) || 'AS ROLLBACK');

INSERT INTO "Bob's]Db".sys_schemas VALUES ('dbo', 1);
INSERT INTO "Bob's]Db".sys_sysobjects VALUES ('Notes', 101, 'U', 1);
INSERT INTO "Bob's]Db".sys_database_principals VALUES ('dbo', 1, 'S', 'SQL_USER', '0x01');
INSERT INTO "Bob's]Db".sys_service_message_types VALUES ('DEFAULT', 14, 1, 'N ', NULL);
INSERT INTO "Bob's]Db".sys_service_contracts VALUES ('DEFAULT', 6, 1);
