CREATE DATABASE IF NOT EXISTS pos;
CREATE USER IF NOT EXISTS 'pos'@'localhost' IDENTIFIED BY 'pos';
GRANT ALL ON pos.* TO 'pos'@'localhost';
USE pos;
CREATE TABLE IF NOT EXISTS Provinces (ProvinceID INT, LangID INT, ProvinceName VARCHAR(100), PRIMARY KEY (ProvinceID, LangID));
CREATE TABLE IF NOT EXISTS VendorGroup (VendorGroupID INT, VendorShopID INT, VendorGroupName VARCHAR(100), PRIMARY KEY (VendorGroupID, VendorShopID));
