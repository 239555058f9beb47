-- Tables that the program reads and writes. No data rows: a run or a test inserts its own.
CREATE TABLE IF NOT EXISTS login (
  UserId INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100), email VARCHAR(100), username VARCHAR(100),
  password VARCHAR(100), keypass VARCHAR(100), type VARCHAR(50));
CREATE TABLE IF NOT EXISTS zuser (
  username VARCHAR(100), password VARCHAR(100), license VARCHAR(200),
  mmmacddress VARCHAR(200), testcount INT);
CREATE TABLE IF NOT EXISTS loginfo (
  username VARCHAR(100), mmmacddress VARCHAR(200), activetimecount INT,
  activetimeenddate DATETIME, testcount INT);
-- price list of the range lookups
CREATE TABLE IF NOT EXISTS testsetting (pName VARCHAR(100), pPice DOUBLE, pSize DOUBLE, num DOUBLE);
CREATE TABLE IF NOT EXISTS Models (ﾓﾃﾞﾙ VARCHAR(100), JYOTYAKUTAIJOUYOUDOU DOUBLE, EKIONTAIJOUYOUYOU DOUBLE);
-- range table of TankCalculator.LookupRowByValue, named by its string-table ids:
-- upper bound, lower bound, two result columns
CREATE TABLE IF NOT EXISTS `48750` (`48770` DOUBLE, `48794` DOUBLE, `48818` VARCHAR(200), `48832` VARCHAR(200));
-- the four selectors: the row whose name is typed fills the boxes from its later columns
CREATE TABLE IF NOT EXISTS material (name VARCHAR(100),
  v1 VARCHAR(100), v2 VARCHAR(100), v3 VARCHAR(100), v4 VARCHAR(100), v5 VARCHAR(100), v6 VARCHAR(100),
  v7 VARCHAR(100), v8 VARCHAR(100), v9 VARCHAR(100), v10 VARCHAR(100), v11 VARCHAR(100), v12 VARCHAR(100));
CREATE TABLE IF NOT EXISTS property (name VARCHAR(100),
  v1 VARCHAR(100), v2 VARCHAR(100), v3 VARCHAR(100), v4 VARCHAR(100), v5 VARCHAR(100), v6 VARCHAR(100),
  v7 VARCHAR(100), v8 VARCHAR(100), v9 VARCHAR(100), v10 VARCHAR(100), v11 VARCHAR(100), v12 VARCHAR(100),
  v13 VARCHAR(100), v14 VARCHAR(100), v15 VARCHAR(100), v16 VARCHAR(100), v17 VARCHAR(100), v18 VARCHAR(100),
  v19 VARCHAR(100), v20 VARCHAR(100));
CREATE TABLE IF NOT EXISTS chemical (name VARCHAR(100),
  v1 VARCHAR(100), v2 VARCHAR(100), v3 VARCHAR(100), v4 VARCHAR(100), v5 VARCHAR(100), v6 VARCHAR(100));
CREATE TABLE IF NOT EXISTS process (name VARCHAR(100),
  v1 VARCHAR(100), v2 VARCHAR(100), v3 VARCHAR(100), v4 VARCHAR(100), v5 VARCHAR(100), v6 VARCHAR(100),
  v7 VARCHAR(100), v8 VARCHAR(100), v9 VARCHAR(100), v10 VARCHAR(100), v11 VARCHAR(100));
