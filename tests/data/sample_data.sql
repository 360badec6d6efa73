-- Sample data for MDMS (SQLite, the SqlClient stand-in's database): three routes, seven accounts,
-- rates, and three years of monthly usage ending last month. Load it with
--   sqlite3 "$MDMS_DB_DIR/v2_MDMSDB.db" < tests/data/sample_data.sql
-- after the program (or a test) has created the database from its schema.

INSERT INTO newCustomerImport (ACCT_NO, LAST, FIRST, MIDDLE, SPOUSE, ADDRESS1, ADDRESS2, CITY, STATE, ZIP, H_PHONE, W_PHONE, CELL_PHONE, CUSTNOTE, CARE_OF, CUSADD_DTE) VALUES
 ('1001', 'SMITH', 'JOHN', 'ALAN', 'JANE', '12 LAKE ST', '', 'CONNEAUT LAKE', 'PA', '16316', '814-555-0101', '', '814-555-0111', 'GATE CODE 1234', '', '01/15/2010'),
 ('1002', 'JONES', 'MARY', '', '', '40 PARK AVE', 'APT 2', 'CONNEAUT LAKE', 'PA', '16316', '814-555-0102', '', '', '', '', '03/02/2012'),
 ('1003', 'BROWN', 'DAVID', 'LEE', '', '7 HILL RD', '', 'MEADVILLE', 'PA', '16335', '', '814-555-0203', '', 'DOG IN YARD', '', '06/20/2015'),
 ('1004', 'DAVIS', 'SUSAN', '', '', '88 WATER ST', '', 'CONNEAUT LAKE', 'PA', '16316', '814-555-0104', '', '', '', '', '09/09/2018'),
 ('1005', 'MILLER', 'ROBERT', 'J', '', '3 SHORE DR', '', 'CONNEAUT LAKE', 'PA', '16316', '', '', '814-555-0505', '', '', '11/11/2019'),
 ('1006', 'WILSON', 'LINDA', '', '', '19 ELM ST', '', 'CONNEAUT LAKE', 'PA', '16316', '', '', '', 'MOVED OUT', '', '02/14/2008'),
 ('1007', 'SMITH', 'JOHN', 'ALAN', '', '12 LAKE ST', '', 'CONNEAUT LAKE', 'PA', '16316', '814-555-0101', '', '', 'SECOND PROPERTY', '', '05/05/2021');

INSERT INTO serviceImport (SERV_ID, NUMBER, NAME, SUFFIX, CITY, ROUTE_NO, SERV_DESC, PARCEL, SERV_STAT) VALUES
 ('S1001', '12', 'LAKE ST', 'BACK DOOR', 'CONNEAUT LAKE', '1', '', '', 'ACTIVE'),
 ('S1002', '40', 'PARK AVE', '', 'CONNEAUT LAKE', '1', '', '', 'ACTIVE'),
 ('S1003', '7', 'HILL RD', 'PIT BY ROAD', 'CONNEAUT LAKE', '2', '', '', 'ACTIVE'),
 ('S1004', '88', 'WATER ST', '', 'CONNEAUT LAKE', '2', '', '', 'ACTIVE'),
 ('S1005', '3', 'SHORE DR', '', 'CONNEAUT LAKE', '3', 'SEASONAL', '', 'ACTIVE'),
 ('S1006', '19', 'ELM ST', '', 'CONNEAUT LAKE', '3', '', '', 'INACTIVE'),
 ('S1007', '150', 'CANAL ST', '', 'CONNEAUT LAKE', '3', '', '', 'ACTIVE');

INSERT INTO utilityImport (UTIL_PK, SERV_ID, ACCT_NO, UTILITY, RATE_CODE, SERV_STAT, METER_NO, MASTER_MET, METER_ON, NOTES, READ_SEQ, SIZE_CODE, NO_OF_DIAL, INSTALL_DA, ROUTE_NO) VALUES
 (1, 'S1001', '1001', '1WATER', 'W1', 'ACTIVE', 'M1001', '', 'Y', '', 10, '5/8', 6, '04/01/2010', '1'),
 (2, 'S1001', '1001', '2SEWER', 'S1', 'ACTIVE', 'M1001', '', 'Y', '', 10, '5/8', 6, '04/01/2010', '1'),
 (3, 'S1002', '1002', '1WATER', 'W1', 'ACTIVE', 'M1002', '', 'Y', '', 20, '5/8', 6, '04/01/2012', '1'),
 (4, 'S1002', '1002', '2SEWER', 'S1', 'ACTIVE', 'M1002', '', 'Y', '', 20, '5/8', 6, '04/01/2012', '1'),
 (5, 'S1003', '1003', '1WATER', 'W1', 'ACTIVE', 'M1003', '', 'Y', '', 10, '3/4', 6, '07/01/2015', '2'),
 (6, 'S1003', '1003', '2SEWER', 'S1', 'ACTIVE', 'M1003', '', 'Y', '', 10, '3/4', 6, '07/01/2015', '2'),
 (7, 'S1003', '1003', '4IMPROVE', 'IMP', 'ACTIVE', NULL, '', '', '', 10, '', 0, '', '2'),
 (8, 'S1004', '1004', '1WATER', 'W1', 'ACTIVE', 'M1004', '', 'Y', '', 20, '5/8', 6, '10/01/2018', '2'),
 (9, 'S1005', '1005', '1WATER', 'W1', 'ACTIVE', 'M1005', '', 'Y', '', 10, '5/8', 6, '12/01/2019', '3'),
 (10, 'S1005', '1005', '2SEWER', 'S1', 'ACTIVE', 'M1005', '', 'Y', '', 10, '5/8', 6, '12/01/2019', '3'),
 (11, 'S1006', '1006', '1WATER', 'W1', 'INACTIVE', 'M1006', '', 'N', 'SHUT OFF', 20, '5/8', 6, '03/01/2008', '3'),
 (12, 'S1007', '1007', '1WATER', 'W1', 'ACTIVE', 'M1007', '', 'Y', '', 30, '5/8', 6, '06/01/2021', '3');

INSERT INTO rateAmountsImport (RATE_CODE, RATENUM, RATEAMT, BEG_RANGE, END_RANGE) VALUES
 ('W1', '01', 15.00, 0, 2000),
 ('W1', '001', 3.00, 0, 5000),
 ('W1', '002', 4.00, 0, 10000),
 ('W1', '003', 5.00, 0, 0),
 ('S1', '01', 20.00, 0, 2000),
 ('S1', '001', 4.00, 0, 8000),
 ('S1', '002', 5.00, 0, 10000),
 ('S1', '003', 6.00, 0, 0),
 ('IMP', '01', 10.00, 0, 0),
 ('FRW', '01', 25.00, 0, 0);

INSERT INTO ratesImport (RATE_CODE, UTILITY) VALUES
 ('W1', '01'), ('S1', '02'), ('IMP', '04'), ('SIP', '05'), ('FRW', '01'), ('FRS', '02');

-- Monthly usage for the 36 months before this one: each meter uses its own amount every month,
-- and its last reading (last month) is 400000.
WITH RECURSIVE months(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM months WHERE n < 36),
meters(ACCT_NO, SERV_ID, METER_NO, BASE) AS (VALUES
 ('1001', 'S1001', 'M1001', 3000), ('1002', 'S1002', 'M1002', 4500), ('1003', 'S1003', 'M1003', 9000),
 ('1004', 'S1004', 'M1004', 1500), ('1005', 'S1005', 'M1005', 6000), ('1006', 'S1006', 'M1006', 2500),
 ('1007', 'S1007', 'M1007', 2000))
INSERT INTO usageImport (UTILITY, SERV_ID, ACCT_NO, RATE_CODE, ACT_USAGE, BILL_USAGE, METER_NO, MAST_MET, PRIOR_READ, CUR_READ, BILL_CYCLE, TRAN_DATE, PRIOR_DATE, CUR_DATE)
SELECT U.UTILITY, M.SERV_ID, M.ACCT_NO, U.RATE_CODE, M.BASE, M.BASE, M.METER_NO, '',
       400000 - n * M.BASE, 400000 - (n - 1) * M.BASE, 37 - n,
       date('now', 'start of month', '-' || (n - 1) || ' months', '-25 days') || ' 00:00:00',
       date('now', 'start of month', '-' || n || ' months', '-26 days') || ' 00:00:00',
       date('now', 'start of month', '-' || (n - 1) || ' months', '-26 days') || ' 00:00:00'
FROM months, meters M JOIN utilityImport U ON U.METER_NO = M.METER_NO;
