-- Sample rows for trying the pages (README). Member alice signs in with the cookie
-- UserState=LoginName=alice&UserPwd=alice123, administrator admin with ManageState=LoginName=admin&UserPwd=admin123.
INSERT INTO Users VALUES (1, 'alice', 'alice123', 'alice@example.com'), (2, 'bob', 'bob123', 'bob@example.com');
INSERT INTO UserBase VALUES (1, '王丽', 'alice@example.com', '长安街1号', '010-12345678', '13800000001', '100000'),
  (2, '李波', 'bob@example.com', '天河路2号', '020-87654321', '13900000002', '510000');
INSERT INTO UserRecei VALUES (1, 1, '王丽', 'alice@example.com', 1, '13800000001', '010-12345678', '北京 北京市', '长安街1号', '100000'),
  (2, 1, '王丽公司', 'office@example.com', 0, '13800000009', '-', '广东 深圳市', '深南大道9号', '518000');
INSERT INTO CardType VALUES (1, '金卡九折', 0.1);
INSERT INTO Card VALUES (1, 1, 2, '2099-12-31 00:00:00', 1);
INSERT INTO Admin VALUES (1, 'admin', 'admin123'), (2, 'clerk', 'clerk123'), (3, 'canton', 'canton123');
INSERT INTO AdminPermission VALUES (1, 'OrderList'), (3, 'OrderList');
INSERT INTO WorkRole VALUES (1, 3, '440000');
INSERT INTO MoneyManage VALUES ('CNY', 1, '￥'), ('GBP', 0.11, '£');
INSERT INTO PayPlat VALUES (1, '支付宝'), (2, '银行汇款');
INSERT INTO Delivier VALUES (1, '快递', 10), (2, 'EMS', 25);
INSERT INTO OrderBaseField VALUES (1, 'Remark', '备注', 0);
-- Product 1: an ended auction that alice won; 2: a running auction; 3 and 4: the cart C1003.
INSERT INTO Product VALUES
  (1, '数码相机', 1, '台', 5, 0, 0, 'UploadFiles/camera.jpg', 3, '<GuessXML><GuessPattern>1</GuessPattern><StartBiddingDate>2026-01-01 10:00:00</StartBiddingDate><EndBiddingDate>2026-01-10 10:00:00</EndBiddingDate></GuessXML>', 210),
  (2, '平板电脑', 1, '台', 5, 0, 0, '', 3, '<GuessXML><GuessPattern>2</GuessPattern><StartBiddingDate>2026-01-01 10:00:00</StartBiddingDate><EndBiddingDate>2099-01-01 10:00:00</EndBiddingDate></GuessXML>', 520),
  (3, '蓝牙耳机', 1, '副', 10, 0, 1, '', 0, '', 200),
  (4, '会员服务', 2, '年', 0, 1, 0, '', 0, '', 200);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12)
INSERT INTO ShopCompete (ProID, UserID, Price, BidTime) SELECT 1, 1, 100 + 10 * i, datetime('2026-01-02 10:00:00', '+' || i || ' hours') FROM n;
INSERT INTO ShopCompete (ProID, UserID, Price, BidTime) VALUES (2, 1, 500, '2026-02-01 09:00:00'), (2, 2, 520, '2026-02-01 09:30:00');
-- Cart C1001 holds alice's won camera, C1002 is bob's, C1003 is alice's cart of two products.
INSERT INTO Cart VALUES (1, 'C1001', 1, 'alice', '2026-01-10 11:00:00', '127.0.0.1', 210, 1),
  (2, 'C1002', 2, 'bob', '2026-01-10 11:00:00', '127.0.0.1', 210, 1),
  (3, 'C1003', 1, 'alice', '2026-03-01 11:00:00', '127.0.0.1', 600, 3);
INSERT INTO CartPro VALUES (1, 1, 1, '数码相机', 1, 210, '台', 210, 'alice', '', '2026-01-10 11:00:00', 0),
  (2, 2, 1, '数码相机', 1, 210, '台', 210, 'bob', '', '2026-01-10 11:00:00', 0),
  (3, 3, 3, '蓝牙耳机', 2, 200, '副', 400, 'alice', '', '2026-03-01 11:00:00', 0),
  (4, 3, 4, '会员服务', 1, 200, '年', 200, 'alice', '', '2026-03-01 11:00:00', 0);
-- Twelve orders in Beijing (110000) and Guangdong (440000); DD1001 stands on two rows.
INSERT INTO OrderList (id, OrderNo, Userid, Rename, Reuser, province, Shengfen, Ordersamount, OrderStatus, Paymentstatus, StateLogistics, Invoiceneeds, AddTime) VALUES
  (1, 'DD1001', 1, 'alice', '王丽', '110000', '北京', 100, 0, 0, 0, 1, '2026-04-01'),
  (2, 'DD1001', 1, 'alice', '王丽', '110000', '北京', 50, 0, 0, 0, 0, '2026-04-01'),
  (3, 'DD1002', 1, 'alice', '王丽', '440000', '广东', 80, 1, 1, 1, 0, '2026-04-02'),
  (4, 'DD1003', 2, 'bob', '李波', '440000', '广东', 120, 1, 0, 0, 1, '2026-04-03'),
  (5, 'DD1004', 2, 'bob', '李波', '440000', '广东', 60, 0, 0, 0, 0, '2026-04-04'),
  (6, 'DD1005', 2, 'bob', '李波', '110000', '北京', 40, 1, 1, 0, 0, '2026-04-05'),
  (7, 'DD1006', 1, 'alice', '王丽', '110000', '北京', 30, 0, 0, 0, 0, '2026-04-06'),
  (8, 'DD1007', 1, 'alice', '王丽', '440000', '广东', 20, 0, 0, 0, 0, '2026-04-07'),
  (9, 'DD1008', 2, 'bob', '李波', '110000', '北京', 10, 0, 0, 0, 0, '2026-04-08'),
  (10, 'DD1009', 2, 'bob', '李波', '440000', '广东', 90, 1, 1, 1, 0, '2026-04-09'),
  (11, 'DD1010', 1, 'alice', '王丽', '110000', '北京', 70, 0, 0, 0, 0, '2026-04-10'),
  (12, 'DD1011', 0, '', '访客', '110000', '北京', 15, 0, 0, 0, 0, '2026-04-11');
-- Order 5 holds two earphones, counted on order: deleting it puts them back in stock.
INSERT INTO CartPro VALUES (5, 0, 3, '蓝牙耳机', 2, 200, '副', 400, 'bob', '', '2026-04-04', 5);
