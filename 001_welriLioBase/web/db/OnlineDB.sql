-- Main database (db/OnlineDB.asax): schema and the rows the code reads by fixed key.
-- Types: int = Jet Long Integer, float = Double/Numeric, datetime = Date (text 'yyyy-MM-dd HH:mm:ss'),
-- varchar(n)/text = Text/Memo, all text without case (COLLATE NOCASE) as Jet compares it.
-- An id that is the row's key is an AutoNumber: integer primary key autoincrement.
-- An id beside another key (or in a keyless table) takes typed values, even repeated ones, as Jet's
-- unindexed AutoNumber did, and is numbered by a trigger when an insert leaves it out.

CREATE TABLE T_member (
  id int,
  email varchar(50) COLLATE NOCASE,
  Tel varchar(100) COLLATE NOCASE,
  address varchar(50) COLLATE NOCASE,
  Qx varchar(100) COLLATE NOCASE,
  Lastlogin datetime,
  Mark varchar(10) COLLATE NOCASE,
  ActiveDB varchar(50) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  Integral float DEFAULT 0,
  popedom varchar(20) COLLATE NOCASE,
  Bh varchar(20) COLLATE NOCASE,
  UserType varchar(20) COLLATE NOCASE DEFAULT '普通用户',
  LoginCount int DEFAULT 0,
  paymode varchar(20) COLLATE NOCASE,
  payaddress varchar(60) COLLATE NOCASE,
  paypost varchar(20) COLLATE NOCASE,
  payname varchar(20) COLLATE NOCASE,
  paystart varchar(10) COLLATE NOCASE,
  endtime datetime,
  About text COLLATE NOCASE,
  Class varchar(20) COLLATE NOCASE,
  Name varchar(20) COLLATE NOCASE,
  photo varchar(255) COLLATE NOCASE,
  RealName varchar(20) COLLATE NOCASE,
  sex varchar(2) COLLATE NOCASE DEFAULT '男',
  Pwd varchar(50) COLLATE NOCASE,
  zj_type varchar(10) COLLATE NOCASE DEFAULT '01',
  zj_bh varchar(100) COLLATE NOCASE,
  qq varchar(30) COLLATE NOCASE DEFAULT '',
  LastUpdate datetime
);

CREATE TABLE T_SendEmailList (
  id int,
  email varchar(50) COLLATE NOCASE,
  Tel varchar(100) COLLATE NOCASE,
  address varchar(50) COLLATE NOCASE,
  Qx varchar(100) COLLATE NOCASE,
  Lastlogin datetime,
  Mark varchar(10) COLLATE NOCASE,
  ActiveDB varchar(50) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  Integral float,
  popedom varchar(20) COLLATE NOCASE,
  Bh varchar(20) COLLATE NOCASE,
  score float,
  examcount int,
  paymode varchar(20) COLLATE NOCASE,
  payaddress varchar(60) COLLATE NOCASE,
  paypost varchar(20) COLLATE NOCASE,
  payname varchar(20) COLLATE NOCASE,
  paystart varchar(10) COLLATE NOCASE,
  endtime datetime,
  Name varchar(20) COLLATE NOCASE,
  RealName varchar(20) COLLATE NOCASE,
  sex varchar(2) COLLATE NOCASE,
  Pwd varchar(50) COLLATE NOCASE,
  zj_type varchar(10) COLLATE NOCASE,
  zj_bh varchar(100) COLLATE NOCASE,
  qq varchar(30) COLLATE NOCASE
);

CREATE TABLE T_Class (
  id int,
  bh varchar(20) COLLATE NOCASE,
  name varchar(50) COLLATE NOCASE
);

CREATE TABLE T_ClassSub (
  ID int,
  bh varchar(20) COLLATE NOCASE,
  name varchar(50) COLLATE NOCASE,
  topbh varchar(20) COLLATE NOCASE
);

CREATE TABLE T_subject (
  ID int,
  bh varchar(20) COLLATE NOCASE,
  name varchar(50) COLLATE NOCASE,
  dbname varchar(50) COLLATE NOCASE,
  show int,
  topbh varchar(20) COLLATE NOCASE,
  filepath text COLLATE NOCASE DEFAULT '',
  RCount int DEFAULT 0
);

CREATE TABLE T_SysSet (
  id int,
  bh varchar(20) COLLATE NOCASE,
  name varchar(100) COLLATE NOCASE,
  rl text COLLATE NOCASE,
  "group" varchar(50) COLLATE NOCASE,
  sort int
);

CREATE TABLE T_menu (
  id int,
  target varchar(50) COLLATE NOCASE,
  Add1 varchar(50) COLLATE NOCASE,
  Add2 varchar(50) COLLATE NOCASE,
  Add3 int,
  Add4 int,
  Add5 varchar(50) COLLATE NOCASE,
  Add6 varchar(50) COLLATE NOCASE,
  ShowSort int,
  English varchar(50) COLLATE NOCASE,
  Chinese varchar(50) COLLATE NOCASE,
  "Level" varchar(1) COLLATE NOCASE,
  TopLevel varchar(20) COLLATE NOCASE,
  Filename varchar(50) COLLATE NOCASE,
  "Use" varchar(20) COLLATE NOCASE,
  Outspread varchar(50) COLLATE NOCASE
);

CREATE TABLE T_News (
  title_id int,
  type_id int,
  title_name varchar(100) COLLATE NOCASE,
  content text COLLATE NOCASE,
  publishtime datetime,
  publisher varchar(50) COLLATE NOCASE
);

CREATE TABLE T_NewsType (
  type_id int,
  type_name varchar(50) COLLATE NOCASE,
  type_sort int DEFAULT 0
);

CREATE TABLE T_Score (
  id integer PRIMARY KEY AUTOINCREMENT,
  multi_user text COLLATE NOCASE DEFAULT '',
  fill_id text COLLATE NOCASE DEFAULT '',
  fill_user text COLLATE NOCASE DEFAULT '',
  read_id text COLLATE NOCASE DEFAULT '',
  read_user text COLLATE NOCASE DEFAULT '',
  cloze_id text COLLATE NOCASE DEFAULT '',
  cloze_user text COLLATE NOCASE DEFAULT '',
  simple_id text COLLATE NOCASE DEFAULT '',
  simple_user text COLLATE NOCASE DEFAULT '',
  score float,
  bh varchar(20) COLLATE NOCASE,
  score_simple float DEFAULT 0,
  testcount float,
  addtime datetime DEFAULT (datetime('now','localtime')),
  reason varchar(255) COLLATE NOCASE,
  paperbh varchar(20) COLLATE NOCASE,
  papername varchar(255) COLLATE NOCASE,
  dbname varchar(50) COLLATE NOCASE,
  examcount int,
  truefalse_id text COLLATE NOCASE DEFAULT '',
  truefalse_user text COLLATE NOCASE DEFAULT '',
  single_id text COLLATE NOCASE DEFAULT '',
  single_user text COLLATE NOCASE DEFAULT '',
  multi_id text COLLATE NOCASE DEFAULT ''
);

CREATE TABLE T_message (
  id int,
  bh varchar(20) COLLATE NOCASE,
  msg text COLLATE NOCASE,
  mark varchar(10) COLLATE NOCASE DEFAULT '未读',
  type varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  addren varchar(20) COLLATE NOCASE,
  ip varchar(50) COLLATE NOCASE,
  Reason varchar(255) COLLATE NOCASE
);

CREATE TABLE T_Guest (
  id integer PRIMARY KEY AUTOINCREMENT,
  title varchar(200) COLLATE NOCASE,
  content text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  ip varchar(50) COLLATE NOCASE,
  reply text COLLATE NOCASE,
  replyTime datetime,
  replyRen varchar(20) COLLATE NOCASE
);

-- Manage_Error filters a member's own reports by addren, a column PostError never writes: its
-- reporter is bh, so addren reads bh.
CREATE TABLE T_ErrorList (
  id integer PRIMARY KEY AUTOINCREMENT,
  bh varchar(20) COLLATE NOCASE,
  questionID int,
  tablename varchar(50) COLLATE NOCASE,
  dbname varchar(50) COLLATE NOCASE,
  Msg varchar(1000) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE DEFAULT '未审核',
  addren varchar(20) COLLATE NOCASE GENERATED ALWAYS AS (bh) VIRTUAL
);

CREATE TABLE T_UpFile (
  id integer PRIMARY KEY AUTOINCREMENT,
  FileFrom varchar(255) COLLATE NOCASE,
  reason varchar(255) COLLATE NOCASE,
  filename varchar(255) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  addren varchar(20) COLLATE NOCASE,
  "check" varchar(20) COLLATE NOCASE
);

CREATE TABLE T_Electron (
  id int,
  chargetype varchar(50) COLLATE NOCASE,
  Electron varchar(30) COLLATE NOCASE,
  DayOrIntegral float,
  EndTime datetime,
  "Use" int
);

CREATE TABLE T_Charge (
  id integer PRIMARY KEY AUTOINCREMENT,
  addtime datetime DEFAULT (datetime('now','localtime')),
  reason varchar(255) COLLATE NOCASE,
  state varchar(30) COLLATE NOCASE,
  Electron varchar(30) COLLATE NOCASE,
  bh varchar(20) COLLATE NOCASE,
  charge float,
  chargetype varchar(50) COLLATE NOCASE,
  old_endtime datetime,
  old_Integral float,
  add_endtime datetime,
  add_Integral float,
  addren varchar(20) COLLATE NOCASE
);

CREATE TABLE T_ApplyCash (
  ID integer PRIMARY KEY AUTOINCREMENT,
  bh varchar(20) COLLATE NOCASE,
  cash int,
  Integral int,
  Mark varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  updatebh varchar(20) COLLATE NOCASE,
  updatetime datetime
);

CREATE TABLE T_EmailList (
  id integer PRIMARY KEY AUTOINCREMENT,
  Email varchar(50) COLLATE NOCASE
);

CREATE TABLE T_Integral (
  id integer PRIMARY KEY AUTOINCREMENT,
  bh varchar(20) COLLATE NOCASE,
  integral int,
  addtime datetime DEFAULT (datetime('now','localtime')),
  reason varchar(255) COLLATE NOCASE
);

CREATE TABLE T_intro (
  id integer PRIMARY KEY AUTOINCREMENT,
  bh varchar(20) COLLATE NOCASE,
  Intro_Bh varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE T_education (
  id varchar(50) COLLATE NOCASE,
  name varchar(50) COLLATE NOCASE
);

CREATE TABLE T_id (
  Id int,
  Idbh varchar(20) COLLATE NOCASE,
  Jm varchar(50) COLLATE NOCASE,
  Name varchar(100) COLLATE NOCASE,
  Col008 varchar(50) COLLATE NOCASE,
  Yzbm varchar(20) COLLATE NOCASE,
  Address varchar(250) COLLATE NOCASE,
  T4C1 varchar(50) COLLATE NOCASE,
  T4C2 varchar(50) COLLATE NOCASE,
  T4C3 varchar(250) COLLATE NOCASE,
  T4N1 int,
  T4N2 int,
  T4N3 int
);

CREATE TABLE T_mz (
  id int,
  Bh varchar(20) COLLATE NOCASE,
  Name varchar(100) COLLATE NOCASE,
  T6C1 varchar(50) COLLATE NOCASE,
  T6C2 varchar(50) COLLATE NOCASE,
  T6C3 varchar(250) COLLATE NOCASE,
  T6N1 int,
  T6N2 int,
  T6N3 int
);

CREATE TABLE T_office (
  Id int,
  T7N1 int,
  T7N2 int,
  T7N3 int,
  Bmbh varchar(20) COLLATE NOCASE,
  Bmname varchar(100) COLLATE NOCASE,
  Head varchar(100) COLLATE NOCASE,
  Telephone varchar(50) COLLATE NOCASE,
  Address varchar(250) COLLATE NOCASE,
  T7C1 varchar(50) COLLATE NOCASE,
  T7C2 varchar(50) COLLATE NOCASE,
  T7C3 varchar(250) COLLATE NOCASE
);

CREATE TABLE T_zjlb (
  Id int,
  Bh varchar(20) COLLATE NOCASE,
  Name varchar(100) COLLATE NOCASE,
  T9C1 varchar(50) COLLATE NOCASE,
  T9C2 varchar(50) COLLATE NOCASE,
  T9C3 varchar(250) COLLATE NOCASE,
  T9N1 int,
  T9N2 int,
  T9N3 int
);

-- AutoNumber for the ids that are not the row's key.
CREATE TRIGGER T_member_id AFTER INSERT ON T_member WHEN NEW.id IS NULL BEGIN UPDATE T_member SET id=(SELECT ifnull(max(id),0)+1 FROM T_member) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_SendEmailList_id AFTER INSERT ON T_SendEmailList WHEN NEW.id IS NULL BEGIN UPDATE T_SendEmailList SET id=(SELECT ifnull(max(id),0)+1 FROM T_SendEmailList) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_Class_id AFTER INSERT ON T_Class WHEN NEW.id IS NULL BEGIN UPDATE T_Class SET id=(SELECT ifnull(max(id),0)+1 FROM T_Class) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_ClassSub_id AFTER INSERT ON T_ClassSub WHEN NEW.ID IS NULL BEGIN UPDATE T_ClassSub SET ID=(SELECT ifnull(max(ID),0)+1 FROM T_ClassSub) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_subject_id AFTER INSERT ON T_subject WHEN NEW.ID IS NULL BEGIN UPDATE T_subject SET ID=(SELECT ifnull(max(ID),0)+1 FROM T_subject) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_SysSet_id AFTER INSERT ON T_SysSet WHEN NEW.id IS NULL BEGIN UPDATE T_SysSet SET id=(SELECT ifnull(max(id),0)+1 FROM T_SysSet) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_menu_id AFTER INSERT ON T_menu WHEN NEW.id IS NULL BEGIN UPDATE T_menu SET id=(SELECT ifnull(max(id),0)+1 FROM T_menu) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_News_id AFTER INSERT ON T_News WHEN NEW.title_id IS NULL BEGIN UPDATE T_News SET title_id=(SELECT ifnull(max(title_id),0)+1 FROM T_News) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_NewsType_id AFTER INSERT ON T_NewsType WHEN NEW.type_id IS NULL BEGIN UPDATE T_NewsType SET type_id=(SELECT ifnull(max(type_id),0)+1 FROM T_NewsType) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_message_id AFTER INSERT ON T_message WHEN NEW.id IS NULL BEGIN UPDATE T_message SET id=(SELECT ifnull(max(id),0)+1 FROM T_message) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_Electron_id AFTER INSERT ON T_Electron WHEN NEW.id IS NULL BEGIN UPDATE T_Electron SET id=(SELECT ifnull(max(id),0)+1 FROM T_Electron) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_id_id AFTER INSERT ON T_id WHEN NEW.Id IS NULL BEGIN UPDATE T_id SET Id=(SELECT ifnull(max(Id),0)+1 FROM T_id) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_mz_id AFTER INSERT ON T_mz WHEN NEW.id IS NULL BEGIN UPDATE T_mz SET id=(SELECT ifnull(max(id),0)+1 FROM T_mz) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_office_id AFTER INSERT ON T_office WHEN NEW.Id IS NULL BEGIN UPDATE T_office SET Id=(SELECT ifnull(max(Id),0)+1 FROM T_office) WHERE rowid=NEW.rowid; END;
CREATE TRIGGER T_zjlb_id AFTER INSERT ON T_zjlb WHEN NEW.Id IS NULL BEGIN UPDATE T_zjlb SET Id=(SELECT ifnull(max(Id),0)+1 FROM T_zjlb) WHERE rowid=NEW.rowid; END;

-- The subjects that are shown, with their sub-class and class (the DownDB join).
CREATE VIEW View_DBList AS
SELECT a.bh AS kmbh, a.name AS kmname, a.dbname AS dbname, b.bh AS subBH, b.name AS subname,
       c.bh AS classbh, c.name AS classname, a.filepath AS filepath, a.RCount AS rcount, a.ID AS rndsort
FROM (T_subject a LEFT JOIN T_ClassSub b ON a.topbh=b.bh) LEFT JOIN T_Class c ON b.topbh=c.bh
WHERE a.show=1;

-- Exams taken, with the subject's name (my_score). Put after one leading template column, the
-- columns land on the cells my_score reads: 9-11 the scores, 15 the dbname.
CREATE VIEW View_Score AS
SELECT b.name AS name, a.id AS id, a.bh AS bh, a.papername AS papername, a.paperbh AS paperbh,
       a.examcount AS examcount, a.testcount AS testcount, a.addtime AS addtime,
       a.score AS score, a.score_simple AS score_simple, a.score+a.score_simple AS ScoreAndScore_simple,
       a.reason AS reason, b.bh AS kmbh, b.topbh AS subbh, a.dbname AS dbname
FROM T_Score a LEFT JOIN T_subject b ON a.dbname=b.dbname;

-- Settings read by key (bh); rl is the value.
INSERT INTO T_SysSet (id, bh, name, rl, "group", sort) VALUES
 (1, 'SET00001', '开放注册（1=开放，0=关闭）', '1', '系统设置', 1),
 (2, 'SET00002', '会员可发消息（1=可以，0=不可）', '1', '系统设置', 2),
 (3, 'SET00003', '注册赠送使用天数', '30', '系统设置', 3),
 (4, 'TK000001', '单选题审核通过奖励积分（题目超过10字）', '2', '积分设置', 1),
 (5, 'TK000002', '单选题审核通过奖励积分（题目10字以内）', '1', '积分设置', 2),
 (6, 'TK000003', '多选题审核通过奖励积分（题目超过10字）', '2', '积分设置', 3),
 (7, 'TK000004', '多选题审核通过奖励积分（题目10字以内）', '1', '积分设置', 4),
 (8, 'TK000005', '判断题审核通过奖励积分（题目超过10字）', '2', '积分设置', 5),
 (9, 'TK000006', '判断题审核通过奖励积分（题目10字以内）', '1', '积分设置', 6),
 (10, 'TK000007', '上传文件审核通过奖励积分（优秀）', '5', '积分设置', 7),
 (11, 'TK000008', '上传文件审核通过奖励积分（一般）', '2', '积分设置', 8),
 (12, 'TK000010', '新会员注册赠送积分', '10', '积分设置', 9),
 (13, 'TK000011', '自选考试每扣1积分的题数', '10', '积分设置', 10),
 (14, 'TK000012', '充值卡每单位折合积分', '10', '积分设置', 11),
 (15, 'TK000013', '审核人每审核一题奖励积分', '1', '积分设置', 12),
 (16, 'TK000014', '试卷审核通过奖励出卷人积分', '5', '积分设置', 13),
 (17, 'TK000015', '试卷审核通过奖励审核人积分', '2', '积分设置', 14),
 (18, 'TK000017', '阅读理解审核通过奖励积分（题目超过10字）', '3', '积分设置', 15),
 (19, 'TK000018', '阅读理解审核通过奖励积分（题目10字以内）', '2', '积分设置', 16),
 (20, 'TK000024', '简答题审核通过奖励积分（题目超过10字）', '3', '积分设置', 17),
 (21, 'TK000025', '简答题审核通过奖励积分（题目10字以内）', '2', '积分设置', 18),
 (22, 'TK000026', '每科完形填空题数上限', '1000', '题库设置', 1),
 (23, 'TK000027', '完形填空审核通过奖励积分（长）', '3', '积分设置', 19),
 (24, 'TK000028', '完形填空审核通过奖励积分（短）', '2', '积分设置', 20),
 (25, 'TK000029', '试题纠错被采纳奖励积分', '2', '积分设置', 21),
 (26, 'TK000045', '填空题审核通过奖励积分（题目超过10字）', '2', '积分设置', 22),
 (27, 'TK000046', '填空题审核通过奖励积分（题目10字以内）', '1', '积分设置', 23),
 (28, 'TK010001', '审核通知邮件落款', '本邮件由在线考试系统自动发送，请勿直接回复。', '邮件设置', 1),
 (29, 'TK010003', '群发邮件默认内容', '您好！欢迎使用在线考试系统，请登录查看最新试题与考试信息。', '邮件设置', 2),
 (30, 'TK010049', '无积分且过期会员可见的试卷状态（SQL列表）', '''已审核''', '题库设置', 2);

-- One class, sub-class and subject (its file is db/KM0001.asax).
INSERT INTO T_Class (id, bh, name) VALUES (2, 'CL002', '综合类');
INSERT INTO T_ClassSub (ID, bh, name, topbh) VALUES (2, 'SUB002', '综合科目', 'CL002');
INSERT INTO T_subject (ID, bh, name, dbname, show, topbh, filepath, RCount) VALUES (1, 'KM0001', '示例科目', 'KM0001.asax', 1, 'SUB002', '', 0);

INSERT INTO T_zjlb (Id, Bh, Name) VALUES (1, '01', '身份证'), (2, '02', '护照'), (3, '03', '军官证');

INSERT INTO T_NewsType (type_id, type_name, type_sort) VALUES (9, '网站公告', 1);

-- The super admin: login admin / admin (Pwd is Encrypt('admin','YOURKEY2')).
INSERT INTO T_member (id, email, Mark, ActiveDB, Integral, popedom, Bh, UserType, LoginCount, endtime, Name, sex, Pwd, zj_type, qq)
VALUES (1, '', '有效', 'KM0001.asax', 0, '超级管理员', 'admin', '超级管理员', 0, '2099-12-31 23:59:59', '管理员', '男', '066093382F32D252', '01', '');

-- The menu of left_top.aspx: Level '1' groups, their items (TopLevel = the group's English),
-- shown to the user types named in Use (matched with like '%<type>%'); target 'main' is the
-- frameset's right-hand frame.
INSERT INTO T_menu (ShowSort, English, Chinese, "Level", TopLevel, Filename, target, "Use", Outspread) VALUES
 (1, 'account', '我的账户', '1', '0', '', 'no', '超级管理员系统管理员普通用户VIP用户', '展开'),
 (2, 'tiku', '题库', '1', '0', '', 'no', '超级管理员系统管理员普通用户VIP用户', '展开'),
 (3, 'check', '试题审核', '1', '0', '', 'no', '超级管理员系统管理员', '展开'),
 (4, 'exam', '试卷与考试', '1', '0', '', 'no', '超级管理员系统管理员普通用户VIP用户', '展开'),
 (5, 'score', '成绩', '1', '0', '', 'no', '超级管理员系统管理员普通用户VIP用户', '展开'),
 (6, 'support', '支持', '1', '0', '', 'no', '超级管理员系统管理员普通用户VIP用户', '展开'),
 (7, 'system', '系统管理', '1', '0', '', 'no', '超级管理员', '展开'),
 (8, 'tables', '数据表维护', '1', '0', '', 'no', '超级管理员', '不展开'),

 (1, 'acc_home', '首页', '2', 'account', 'right.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (2, 'acc_profile', '个人资料', '2', 'account', 'Reg_Edit.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (3, 'acc_pwd', '修改密码', '2', 'account', 'Reg_Edit_Pwd.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (4, 'acc_charge', '账户充值', '2', 'account', 'ChargeListSelf.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (5, 'acc_message', '站内消息', '2', 'account', 'manage/message_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (6, 'acc_integral', '积分说明', '2', 'account', 'Help/Help_integral.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (7, 'acc_quit', '退出登录', '2', 'account', 'manage/quit.aspx', '_top', '超级管理员系统管理员普通用户VIP用户', ''),

 (1, 'tk_subject', '选择科目', '2', 'tiku', 'TK_select_KM.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (2, 'tk_truefalse_add', '添加判断题', '2', 'tiku', 'TK_add_truefalse.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (3, 'tk_truefalse_list', '判断题列表', '2', 'tiku', 'TK_add_truefalse_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (4, 'tk_truefalse_batch', '批量添加判断题', '2', 'tiku', 'TK_BatchAdd_truefalse.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (5, 'tk_single_add', '添加单选题', '2', 'tiku', 'TK_add_single.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (6, 'tk_single_list', '单选题列表', '2', 'tiku', 'TK_add_single_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (7, 'tk_single_batch', '批量添加单选题', '2', 'tiku', 'TK_BatchAdd_single.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (8, 'tk_multi_add', '添加多选题', '2', 'tiku', 'TK_add_multi.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (9, 'tk_multi_list', '多选题列表', '2', 'tiku', 'TK_add_multi_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (10, 'tk_multi_batch', '批量添加多选题', '2', 'tiku', 'TK_BatchAdd_multi.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (11, 'tk_fill_add', '添加填空题', '2', 'tiku', 'TK_add_fill.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (12, 'tk_fill_list', '填空题列表', '2', 'tiku', 'TK_add_fill_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (13, 'tk_simple_add', '添加简答题', '2', 'tiku', 'TK_add_simple.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (14, 'tk_simple_list', '简答题列表', '2', 'tiku', 'TK_add_simple_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (15, 'tk_simple_batch', '批量添加简答题', '2', 'tiku', 'TK_BatchAdd_simple.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (16, 'tk_cloze_add', '添加完形填空', '2', 'tiku', 'TK_add_cloze.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (17, 'tk_cloze_list', '完形填空列表', '2', 'tiku', 'TK_add_cloze_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (20, 'tk_read_add', '添加阅读理解', '2', 'tiku', 'TK_add_Read.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (21, 'tk_read_list', '阅读理解列表', '2', 'tiku', 'TK_add_read_select.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (24, 'tk_import', 'Excel导入试题', '2', 'tiku', 'DataIn.aspx?tx=question_TrueFalse&url=right.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (25, 'tk_ken', '知识点管理', '2', 'tiku', 'ken_List.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),

 (1, 'check_list', '待审试题分布', '2', 'check', 'tk_checklist.aspx?tablename=question_single', 'main', '超级管理员系统管理员', ''),
 (2, 'check_truefalse', '审核判断题', '2', 'check', 'TK_check_truefalse.aspx', 'main', '超级管理员系统管理员', ''),
 (3, 'check_single', '审核单选题', '2', 'check', 'TK_check_single.aspx', 'main', '超级管理员系统管理员', ''),
 (4, 'check_multi', '审核多选题', '2', 'check', 'TK_check_multi.aspx', 'main', '超级管理员系统管理员', ''),
 (5, 'check_fill', '审核填空题', '2', 'check', 'TK_check_fill.aspx', 'main', '超级管理员系统管理员', ''),
 (6, 'check_simple', '审核简答题', '2', 'check', 'TK_check_simple.aspx', 'main', '超级管理员系统管理员', ''),
 (7, 'check_cloze', '审核完形填空', '2', 'check', 'TK_check_cloze.aspx', 'main', '超级管理员系统管理员', ''),
 (8, 'check_read', '审核阅读理解', '2', 'check', 'TK_check_Read.aspx', 'main', '超级管理员系统管理员', ''),

 (1, 'exam_list', '试卷管理', '2', 'exam', 'ExamPaperList.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (2, 'exam_add', '新建试卷', '2', 'exam', 'ExamPaperAdd.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (3, 'exam_state', '试卷状态', '2', 'exam', 'ExamPaperList_State.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (4, 'exam_set', '考试设置', '2', 'exam', 'Exam_Set.aspx', 'main', '超级管理员', ''),
 (5, 'exam_choose', '选择考试', '2', 'exam', 'ExamChoose.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (6, 'exam_paper', '按试卷考试', '2', 'exam', 'ExamPaper_ChoosePage.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (7, 'exam_info', '考试信息', '2', 'exam', 'ExamInFoList.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),

 (1, 'score_my', '我的成绩', '2', 'score', 'my_score.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (2, 'score_teacher', '简答题阅卷', '2', 'score', 'Tercher_List.aspx', 'main', '超级管理员系统管理员', ''),

 (1, 'support_error', '试题纠错', '2', 'support', 'Manage_Error.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (2, 'support_guest', '留言板', '2', 'support', 'Guest.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (3, 'support_upload', '上传文件', '2', 'support', 'FastUp.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (4, 'support_files', '文件列表', '2', 'support', 'fastuplist.aspx', 'main', '超级管理员系统管理员普通用户VIP用户', ''),
 (5, 'support_news', '网站新闻', '2', 'support', 'Default.aspx', '_blank', '超级管理员系统管理员普通用户VIP用户', ''),

 (1, 'sys_news', '新闻管理', '2', 'system', 'Admin_Manage.aspx', 'main', '超级管理员', ''),
 (2, 'sys_member', '会员管理', '2', 'system', 'Reg_Select.aspx', 'main', '超级管理员', ''),
 (3, 'sys_batchreg', '批量注册', '2', 'system', 'manage/batchreg.aspx', 'main', '超级管理员', ''),
 (4, 'sys_mail', '群发邮件', '2', 'system', 'sendemail_set.aspx', 'main', '超级管理员', ''),
 (5, 'sys_param', '参数设置', '2', 'system', 'manage/Manage_parameter.aspx', 'main', '超级管理员', ''),
 (6, 'sys_menu', '菜单管理', '2', 'system', 'manage/Manage_function.aspx', 'main', '超级管理员', ''),
 (7, 'sys_db', '题库管理', '2', 'system', 'manage/dbmanage.aspx', 'main', '超级管理员', ''),
 (8, 'sys_class', '分类管理', '2', 'system', 'manage/T_Class/List.aspx', 'main', '超级管理员', ''),
 (9, 'sys_classsub', '子分类管理', '2', 'system', 'manage/T_ClassSub/List.aspx', 'main', '超级管理员', ''),
 (10, 'sys_subject', '科目管理', '2', 'system', 'manage/T_subject/List.aspx', 'main', '超级管理员', ''),
 (11, 'sys_batchdb', '批量建库', '2', 'system', 'manage/BatchCreateDB.aspx', 'main', '超级管理员', ''),
 (12, 'sys_sql', '执行SQL', '2', 'system', 'ExeSQL.aspx', 'main', '超级管理员', ''),
 (13, 'sys_report', '报表管理', '2', 'system', 'manage/ReportManage.aspx', 'main', '超级管理员', ''),
 (14, 'sys_html', '生成静态页', '2', 'system', 'manage/Create_Html.aspx', 'main', '超级管理员', ''),
 (15, 'sys_zc', '软件注册', '2', 'system', 'manage/zc.aspx', 'main', '超级管理员', ''),

 (1, 'tb_ApplyCash', '提现申请', '2', 'tables', 'manage/T_ApplyCash/Add.aspx', 'main', '超级管理员', ''),
 (2, 'tb_Charge', '充值记录', '2', 'tables', 'manage/T_Charge/Add.aspx', 'main', '超级管理员', ''),
 (3, 'tb_Electron', '充值卡', '2', 'tables', 'manage/T_Electron/Add.aspx', 'main', '超级管理员', ''),
 (4, 'tb_EmailList', '邮件地址', '2', 'tables', 'manage/T_EmailList/Add.aspx', 'main', '超级管理员', ''),
 (5, 'tb_ErrorList', '纠错记录', '2', 'tables', 'manage/T_ErrorList/Add.aspx', 'main', '超级管理员', ''),
 (6, 'tb_Guest', '留言', '2', 'tables', 'manage/T_Guest/Add.aspx', 'main', '超级管理员', ''),
 (7, 'tb_Integral', '积分记录', '2', 'tables', 'manage/T_Integral/Add.aspx', 'main', '超级管理员', ''),
 (8, 'tb_News', '新闻', '2', 'tables', 'manage/T_News/Add.aspx', 'main', '超级管理员', ''),
 (9, 'tb_NewsType', '新闻类别', '2', 'tables', 'manage/T_NewsType/Add.aspx', 'main', '超级管理员', ''),
 (10, 'tb_Score', '成绩', '2', 'tables', 'manage/T_Score/Add.aspx', 'main', '超级管理员', ''),
 (11, 'tb_SendEmailList', '待发邮件', '2', 'tables', 'manage/T_SendEmailList/Add.aspx', 'main', '超级管理员', ''),
 (12, 'tb_UpFile', '上传文件', '2', 'tables', 'manage/T_UpFile/Add.aspx', 'main', '超级管理员', ''),
 (13, 'tb_education', '学历', '2', 'tables', 'manage/T_education/Add.aspx', 'main', '超级管理员', ''),
 (14, 'tb_id', '单位信息', '2', 'tables', 'manage/T_id/Add.aspx', 'main', '超级管理员', ''),
 (15, 'tb_intro', '推荐记录', '2', 'tables', 'manage/T_intro/Add.aspx', 'main', '超级管理员', ''),
 (16, 'tb_member', '会员', '2', 'tables', 'manage/T_member/Add.aspx', 'main', '超级管理员', ''),
 (17, 'tb_message', '消息', '2', 'tables', 'manage/T_message/Add.aspx', 'main', '超级管理员', ''),
 (18, 'tb_mz', '民族', '2', 'tables', 'manage/T_mz/Add.aspx', 'main', '超级管理员', ''),
 (19, 'tb_office', '部门', '2', 'tables', 'manage/T_office/Add.aspx', 'main', '超级管理员', ''),
 (20, 'tb_zjlb', '证件类别', '2', 'tables', 'manage/T_zjlb/Add.aspx', 'main', '超级管理员', '');
