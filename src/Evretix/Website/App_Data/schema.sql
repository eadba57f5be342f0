-- The site's database (SQLite). The start and test commands create it from this file.
CREATE TABLE Users (UserID INTEGER PRIMARY KEY, UserName TEXT UNIQUE, UserPwd TEXT, Email TEXT);
CREATE TABLE UserBase (UserID INTEGER PRIMARY KEY, TrueName TEXT, Email TEXT, Address TEXT, HomePhone TEXT, Mobile TEXT, ZipCode TEXT);
CREATE TABLE UserRecei (ID INTEGER PRIMARY KEY, UserID INTEGER, ReceivName TEXT, Email TEXT, isDefault INTEGER DEFAULT 1, MobileNum TEXT, phone TEXT, Provinces TEXT, Street TEXT, Zipcode TEXT);
CREATE TABLE Card (Card_ID INTEGER PRIMARY KEY, UserID INTEGER, CardState INTEGER, CircumscribeTime DATETIME, VIPType INTEGER);
CREATE TABLE CardType (ID INTEGER PRIMARY KEY, typename TEXT, iscount DOUBLE);
CREATE TABLE Admin (AdminId INTEGER PRIMARY KEY, AdminName TEXT UNIQUE, AdminPassword TEXT);
CREATE TABLE AdminPermission (AdminId INTEGER, Permission TEXT);
CREATE TABLE WorkRole (ID INTEGER PRIMARY KEY, AdminID INTEGER, Province TEXT);
CREATE TABLE Product (ID INTEGER PRIMARY KEY, Proname TEXT, ProClass INTEGER DEFAULT 1, ProUnit TEXT, Stock INTEGER DEFAULT 0, Allowed INTEGER DEFAULT 0, JisuanFs INTEGER DEFAULT 0, Thumbnails TEXT, GuessType INTEGER DEFAULT 0, GuessXML TEXT, Shijia DOUBLE DEFAULT 0);
CREATE TABLE ShopCompete (ID INTEGER PRIMARY KEY, ProID INTEGER, UserID INTEGER, Price DOUBLE, BidTime DATETIME);
CREATE TABLE Cart (id INTEGER PRIMARY KEY, Cartid TEXT, Userid INTEGER, Username TEXT, Addtime DATETIME, Getip TEXT, AllMoney DOUBLE, Pronum INTEGER);
CREATE TABLE CartPro (ID INTEGER PRIMARY KEY, CartID INTEGER, ProID INTEGER, Proname TEXT, Pronum INTEGER, Shijia DOUBLE, Danwei TEXT, AllMoney DOUBLE, Username TEXT, Bindpro TEXT, Addtime DATETIME, Orderlistid INTEGER DEFAULT 0);
CREATE TABLE OrderList (id INTEGER PRIMARY KEY, OrderNo TEXT, Ordertype INTEGER DEFAULT 0, Userid INTEGER, Rename TEXT, Reuser TEXT, Receiver TEXT, AddUser TEXT, AddTime DATETIME,
  Email TEXT, Phone TEXT, Mobile INTEGER, ZipCode TEXT, Jiedao TEXT, Guojia TEXT, Shengfen TEXT, Chengshi TEXT, Diqu TEXT, province TEXT, city TEXT,
  Delivery INTEGER, Deliverytime INTEGER, Payment INTEGER, Invoice TEXT, Invoiceneeds INTEGER DEFAULT 0,
  Ordersamount DOUBLE DEFAULT 0, Receivablesamount DOUBLE DEFAULT 0, Specifiedprice DOUBLE DEFAULT 0, Freight DOUBLE DEFAULT 0, Service_charge DOUBLE DEFAULT 0,
  Balance_price DOUBLE DEFAULT 0, Freight_remark TEXT, Balance_remark TEXT, IsCount INTEGER DEFAULT 0, Integral INTEGER DEFAULT 0,
  OrderStatus INTEGER DEFAULT 0, Paymentstatus INTEGER DEFAULT 0, StateLogistics INTEGER DEFAULT 0, Signed INTEGER DEFAULT 0, Settle INTEGER DEFAULT 0,
  Aside INTEGER DEFAULT 0, Suspended INTEGER DEFAULT 0, Outstock INTEGER DEFAULT 0, Developedvotes INTEGER DEFAULT 0, Ordermessage TEXT, Merchandiser TEXT, Internalrecords TEXT);
CREATE TABLE OrderBaseField (FieldID INTEGER PRIMARY KEY, FieldName TEXT, FieldAlias TEXT, Type INTEGER DEFAULT 0);
CREATE TABLE OrderFieldValue (OrderNo TEXT, FieldName TEXT, FieldValue TEXT);
CREATE TABLE MoneyManage (Money_code TEXT PRIMARY KEY, Money_rate DOUBLE, money_sign TEXT);
CREATE TABLE PayPlat (PayPlatID INTEGER PRIMARY KEY, PayPlatName TEXT);
CREATE TABLE Delivier (id INTEGER PRIMARY KEY, deliname TEXT, delitype DOUBLE);
