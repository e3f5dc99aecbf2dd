-- Subject database template (db/demo.asax; each db/KMnnnn.asax is a copy): question bank,
-- papers, paper styles, knowledge points, exam settings and exam information.
-- Types as in OnlineDB.sql: int, float, datetime (text 'yyyy-MM-dd HH:mm:ss'), varchar(n)/text,
-- all text COLLATE NOCASE; every id here is the row's key and an AutoNumber.

CREATE TABLE question_TrueFalse (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  answer varchar(50) COLLATE NOCASE,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  score float,
  diff varchar(20) COLLATE NOCASE
);

CREATE TABLE question_single (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  a varchar(255) COLLATE NOCASE,
  b varchar(255) COLLATE NOCASE,
  c varchar(255) COLLATE NOCASE,
  d varchar(255) COLLATE NOCASE,
  e varchar(255) COLLATE NOCASE,
  f varchar(255) COLLATE NOCASE,
  answer varchar(50) COLLATE NOCASE,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  score float,
  diff varchar(20) COLLATE NOCASE
);

CREATE TABLE question_multi (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  a varchar(255) COLLATE NOCASE,
  b varchar(255) COLLATE NOCASE,
  c varchar(255) COLLATE NOCASE,
  d varchar(255) COLLATE NOCASE,
  e varchar(255) COLLATE NOCASE,
  f varchar(255) COLLATE NOCASE,
  answer varchar(50) COLLATE NOCASE,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  score float,
  diff varchar(20) COLLATE NOCASE
);

CREATE TABLE question_fill (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  answer text COLLATE NOCASE,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  score float,
  diff varchar(20) COLLATE NOCASE
);

CREATE TABLE question_simple (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  answer text COLLATE NOCASE,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  score float,
  diff varchar(20) COLLATE NOCASE
);

-- Cloze groups have no difficulty of their own, but Test.aspx draws them with the fill-in
-- section's filter, which may name diff.
CREATE TABLE question_cloze (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  optionid int,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  diff varchar(20) COLLATE NOCASE
);

CREATE TABLE question_clozeOption (
  id integer PRIMARY KEY AUTOINCREMENT,
  a varchar(255) COLLATE NOCASE,
  b varchar(255) COLLATE NOCASE,
  c varchar(255) COLLATE NOCASE,
  d varchar(255) COLLATE NOCASE,
  answer varchar(50) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  score float,
  optionid int,
  addtime datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE question_Read (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  optionid int,
  ken varchar(10) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  addtime datetime DEFAULT (datetime('now','localtime')),
  "check" varchar(20) COLLATE NOCASE,
  examclass varchar(20) COLLATE NOCASE,
  diff varchar(20) COLLATE NOCASE
);

CREATE TABLE question_ReadOption (
  id integer PRIMARY KEY AUTOINCREMENT,
  question text COLLATE NOCASE,
  a varchar(255) COLLATE NOCASE,
  b varchar(255) COLLATE NOCASE,
  c varchar(255) COLLATE NOCASE,
  d varchar(255) COLLATE NOCASE,
  e varchar(255) COLLATE NOCASE,
  f varchar(255) COLLATE NOCASE,
  answer varchar(50) COLLATE NOCASE,
  reason text COLLATE NOCASE,
  score float,
  optionid int,
  addtime datetime DEFAULT (datetime('now','localtime'))
);

-- Exam papers (categories of questions: question_x.examclass = bh).
CREATE TABLE T_ExamClass (
  id integer PRIMARY KEY AUTOINCREMENT,
  bh varchar(20) COLLATE NOCASE,
  name varchar(255) COLLATE NOCASE,
  testcount float,
  testtime float,
  reason varchar(255) COLLATE NOCASE,
  showsort int,
  addren varchar(20) COLLATE NOCASE,
  "check" varchar(20) COLLATE NOCASE,
  Integral varchar(20) COLLATE NOCASE
);

-- Section headings of a paper (Class = the paper, '-1' = the defaults), in sort order:
-- true/false, single, multi, fill-in, reading, short answer.
CREATE TABLE T_Style (
  id integer PRIMARY KEY AUTOINCREMENT,
  Class varchar(20) COLLATE NOCASE,
  definition varchar(50) COLLATE NOCASE,
  Style varchar(255) COLLATE NOCASE,
  "Explain" varchar(255) COLLATE NOCASE,
  type varchar(50) COLLATE NOCASE,
  sort int
);

-- Knowledge points (question_x.ken = ken_id); ken_List also filters ken_name, addren and check.
CREATE TABLE t_ken (
  id integer PRIMARY KEY AUTOINCREMENT,
  ken_id varchar(20) COLLATE NOCASE,
  ken_name varchar(255) COLLATE NOCASE,
  addren varchar(20) COLLATE NOCASE,
  "check" varchar(20) COLLATE NOCASE
);

CREATE TABLE T_SysSet (
  id int,
  bh varchar(20) COLLATE NOCASE,
  name varchar(100) COLLATE NOCASE,
  rl text COLLATE NOCASE,
  "group" varchar(50) COLLATE NOCASE,
  sort int
);
CREATE TRIGGER T_SysSet_id AFTER INSERT ON T_SysSet WHEN NEW.id IS NULL BEGIN UPDATE T_SysSet SET id=(SELECT ifnull(max(id),0)+1 FROM T_SysSet) WHERE rowid=NEW.rowid; END;

-- Exam information articles (content '' marks a title-only entry).
CREATE TABLE T_TestInfo (
  id integer PRIMARY KEY AUTOINCREMENT,
  infoid int,
  title varchar(255) COLLATE NOCASE,
  content text COLLATE NOCASE DEFAULT '',
  "check" varchar(20) COLLATE NOCASE
);

INSERT INTO T_Style (Class, definition, Style, "Explain", type, sort) VALUES
 ('-1', '判断题', '一', '一、判断题', 'truefalse', 1),
 ('-1', '单选题', '二', '二、单项选择题', 'single', 2),
 ('-1', '多选题', '三', '三、多项选择题', 'multi', 3),
 ('-1', '填空题', '四', '四、填空题', 'fill', 4),
 ('-1', '阅读理解', '五', '五、阅读理解', 'read', 5),
 ('-1', '简答题', '六', '六、简答题', 'simple', 6);

-- Exam settings (Exam_Set only updates them). A filter '' means no filter.
INSERT INTO T_SysSet (id, bh, name, rl, "group", sort) VALUES
 (1, 'EXAM0001', '判断题数量', '2', '考试设置', 1),
 (2, 'EXAM0002', '单选题数量', '2', '考试设置', 2),
 (3, 'EXAM0003', '多选题数量', '2', '考试设置', 3),
 (4, 'EXAM0004', '填空题数量', '2', '考试设置', 4),
 (5, 'EXAM0005', '阅读理解组数', '2', '考试设置', 5),
 (6, 'EXAM0006', '简答题数量', '2', '考试设置', 6),
 (7, 'EXAM0007', '判断题试卷', '', '考试设置', 7),
 (8, 'EXAM0008', '单选题试卷', '', '考试设置', 8),
 (9, 'EXAM0009', '多选题试卷', '', '考试设置', 9),
 (10, 'EXAM0010', '填空题试卷', '', '考试设置', 10),
 (11, 'EXAM0011', '阅读理解试卷', '', '考试设置', 11),
 (12, 'EXAM0012', '简答题试卷', '', '考试设置', 12),
 (13, 'EXAM0013', '判断题知识点', '', '考试设置', 13),
 (14, 'EXAM0014', '单选题知识点', '', '考试设置', 14),
 (15, 'EXAM0015', '多选题知识点', '', '考试设置', 15),
 (16, 'EXAM0016', '填空题知识点', '', '考试设置', 16),
 (17, 'EXAM0017', '阅读理解知识点', '', '考试设置', 17),
 (18, 'EXAM0018', '简答题知识点', '', '考试设置', 18),
 (19, 'EXAM0019', '判断题难度', '', '考试设置', 19),
 (20, 'EXAM0020', '单选题难度', '', '考试设置', 20),
 (21, 'EXAM0021', '多选题难度', '', '考试设置', 21),
 (22, 'EXAM0022', '填空题难度', '', '考试设置', 22),
 (23, 'EXAM0023', '阅读理解难度', '', '考试设置', 23),
 (24, 'EXAM0024', '简答题难度', '', '考试设置', 24),
 (25, 'EXAM0025', '显示成绩（1=是，0=否）', '1', '考试设置', 25),
 (26, 'EXAM0026', '允许导出试卷（1=是，0=否）', '1', '考试设置', 26),
 (27, 'EXAM0027', '允许查看试卷详情（1=是，0=否）', '1', '考试设置', 27),
 (28, 'EXAM0028', '考试时间（分钟）', '60', '考试设置', 28),
 (29, 'EXAM0029', '显示排名（1=是，0=否）', '1', '考试设置', 29),
 (30, 'EXAM0030', '每人最多考试次数', '100', '考试设置', 30),
 (31, 'EXAM0031', '出题顺序（0=每次随机，1=固定随机）', '0', '考试设置', 31);
