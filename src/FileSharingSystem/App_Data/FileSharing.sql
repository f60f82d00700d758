-- The File Sharing System's database for PostgreSQL: tables, the stored procedures as functions of the
-- same names, and seed data. The SQL Server stand-in (stubs/SqlServer) calls them; its conventions:
-- a column "rowsaffected" is the count ExecuteNonQuery returns, "return" the return status, a column
-- named as an OUTPUT parameter that parameter's value; SETOF refcursor gives several result sets.
-- Ids of folders (F…), subfolders (SF…) and files (UF…) are strings.

create sequence folder_seq;
create sequence subfolder_seq;
create sequence file_seq;

create table tbl_UserMaster (
  userid serial primary key, loginid varchar(50) not null unique, password varchar(50) not null,
  firstname varchar(50), lastname varchar(50), mailid varchar(100), phoneno varchar(20),
  usertype varchar(10) not null default 'User', registrationdate timestamp not null default localtimestamp);
create table tbl_PersonalFolderMaster (
  userfolderid varchar(20) primary key default 'F' || nextval('folder_seq'), foldername varchar(50), userid int,
  storagecapacity int, avaliablestorage int);
create table tbl_SubFolderMaster (
  usersubfolderid varchar(20) primary key default 'SF' || nextval('subfolder_seq'), userfolderid varchar(20),
  subfoldername varchar(50), userid int);
create table tbl_FileTypeMaster (filetypeid serial primary key, typeprogramname varchar(50), fileextention varchar(10));
create table tbl_FileUploadingMaster (
  userfileid varchar(20) primary key default 'UF' || nextval('file_seq'), userid int, userfolderid varchar(20),
  usersubfolderid varchar(20), filetypeid int, filename varchar(260), filesize int, filestatus varchar(20),
  filepermission varchar(20), filecontent bytea, uploaddate timestamp default localtimestamp);
create table tbl_PartialPublicFile (userfileid varchar(20), fileownerid int, userid int);
create table tbl_FileDownLoadingMaster (
  downloadid serial primary key, userid int, downloadfileid varchar(20), downloadfolderid varchar(20),
  downloadsubfolderid varchar(20), ipaddress varchar(50), downloaddate timestamp default localtimestamp);
create table tbl_LoginActivity (
  activityid serial primary key, userid int, loginactivity varchar(50), startingactivity timestamp, endingactivity timestamp);
create table tbl_LoginMaster (userid int, userlogindate timestamp, userlogintime varchar(20), userlogofftime varchar(20));

-- users: login, registration, profile
create function spCheckUserLogin(loginid varchar, password varchar) returns table(userid int, usertype varchar)
language sql as $$ select userid, usertype from tbl_UserMaster where loginid = $1 and password = $2 $$;

create function spInsertUserDetails(loginid varchar, password varchar, firstname varchar, lastname varchar,
  mailid varchar, phoneno varchar) returns table(userid int)
language sql as $$
  with i as (insert into tbl_UserMaster (loginid, password, firstname, lastname, mailid, phoneno)
             select $1, $2, $3, $4, $5, $6 where not exists (select 1 from tbl_UserMaster where loginid = $1)
             returning userid)
  select coalesce((select userid from i), 0) $$;

create function spGetUserProfile(userid int) returns table(firstname varchar, lastname varchar, mailid varchar, phoneno varchar)
language sql as $$ select firstname, lastname, mailid, phoneno from tbl_UserMaster where userid = $1 $$;

create function spUpdatePersonalDetails(userid int, firstname varchar, lastname varchar) returns table(rowsaffected bigint)
language sql as $$ with u as (update tbl_UserMaster set firstname = $2, lastname = $3 where userid = $1 returning 1)
  select count(*) from u $$;

create function spUpdateContactDetails(userid int, mailid varchar, phoneno varchar) returns table(rowsaffected bigint)
language sql as $$ with u as (update tbl_UserMaster set mailid = $2, phoneno = $3 where userid = $1 returning 1)
  select count(*) from u $$;

create function spGetUserDetails(userid int) returns table(userid int, loginid varchar, firstname varchar, mailid varchar)
language sql as $$ select userid, loginid, firstname, mailid from tbl_UserMaster where userid <> $1 and usertype = 'User' order by userid desc $$;

-- login track and activities
create function spInsertLoginDetails(userid int, logindate timestamp, logintime varchar, logofftime varchar)
returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_LoginMaster values ($1, $2, $3, $4) returning 1) select count(*) from i $$;

create function spInsertLoginActivityDetails(userid int, loginactivity varchar, startingactivity timestamp,
  endingactivity timestamp) returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_LoginActivity (userid, loginactivity, startingactivity, endingactivity)
  values ($1, $2, $3, $4) returning 1) select count(*) from i $$;

-- personal folders and subfolders
create function spInsertPersonalFolderMaster(userid int) returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_PersonalFolderMaster (foldername, userid, storagecapacity, avaliablestorage)
  select f, $1, c, c from (values ('Video', 104857600), ('Music', 52428800), ('Data', 52428800)) v(f, c) returning 1)
  select count(*) from i $$;

create function spGetUserPersonalFolders(userid int) returns table(foldername varchar, userfolderid varchar)
language sql as $$ select foldername, userfolderid from tbl_PersonalFolderMaster where userid = $1 order by userfolderid $$;

create function spGetUserSubFolderDetails(userfolderid varchar) returns table(subfoldername varchar, usersubfolderid varchar)
language sql as $$ select subfoldername, usersubfolderid from tbl_SubFolderMaster where userfolderid = $1 order by subfoldername $$;

create function spGetAvaliableSpace(userid int, userfolderid varchar, out avaliablestorage int)
language sql as $$ select avaliablestorage from tbl_PersonalFolderMaster where userid = $1 and userfolderid = $2 $$;

create function spUpdateStorageCapacity(userid int, userfolderid varchar, filesize int) returns table(rowsaffected bigint)
language sql as $$ with u as (update tbl_PersonalFolderMaster set avaliablestorage = avaliablestorage - $3
  where userid = $1 and userfolderid = $2 returning 1) select count(*) from u $$;

create function spInsertSubFolderMaster(userid int, userfolderid varchar, subfoldername varchar) returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_SubFolderMaster (userfolderid, subfoldername, userid) values ($2, $3, $1)
  returning 1) select count(*) from i $$;

create function spDeleteSubfolders(userid int, userfolderid varchar, usersubfolderid varchar) returns table(rowsaffected bigint)
language sql as $$ with d as (delete from tbl_SubFolderMaster where userid = $1 and userfolderid = $2 and usersubfolderid = $3
  returning 1) select count(*) from d $$;

-- 0 when the subfolder's folder already holds that name, else renames it and gives 1
create function spRenamesubfolder(subfolderid varchar, subfoldername varchar) returns table("return" int)
language sql as $$
  with s as (select userfolderid from tbl_SubFolderMaster where usersubfolderid = $1),
  u as (update tbl_SubFolderMaster set subfoldername = $2 where usersubfolderid = $1
        and not exists (select 1 from tbl_SubFolderMaster x, s where x.userfolderid = s.userfolderid and x.subfoldername = $2)
        returning 1)
  select count(*)::int from u $$;

create function spgetremaininguserfolders(userid int, foldername varchar) returns table(foldername varchar, userfolderid varchar)
language sql as $$ select foldername, userfolderid from tbl_PersonalFolderMaster where userid = $1 and foldername <> $2
  order by userfolderid $$;

create function spMovesubfolder(usersubfolderid varchar, userfolderid varchar) returns table(rowsaffected bigint)
language sql as $$ with u as (update tbl_SubFolderMaster set userfolderid = $2 where usersubfolderid = $1 returning 1)
  select count(*) from u $$;

-- file types
create function spInsertFileTypeDetails(typeprogramname varchar, fileextention varchar) returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_FileTypeMaster (typeprogramname, fileextention) values ($1, $2) returning 1)
  select count(*) from i $$;

create function spGetFileTypeId() returns table(filetypeid int, typeprogramname varchar)
language sql as $$ select filetypeid, typeprogramname from tbl_FileTypeMaster order by filetypeid $$;

-- files: upload, sharing, display, download
create function spInsertFileUploadingMaster(userid int, userfolderid varchar, usersubfolderid varchar, filetypeid int,
  filename varchar, filesize int, filestatus varchar, filepermission varchar, filecontent bytea) returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_FileUploadingMaster (userid, userfolderid, usersubfolderid, filetypeid,
  filename, filesize, filestatus, filepermission, filecontent) values ($1, $2, $3, $4, $5, $6, $7, $8, $9) returning 1)
  select count(*) from i $$;

create function spGetFileId(fileownerid int) returns table(userfileid varchar)
language sql as $$ select userfileid from tbl_FileUploadingMaster where userid = $1 order by uploaddate desc,
  substr(userfileid, 3)::int desc limit 1 $$;

-- one share for each user whose mail id is in the comma-separated list
create function spInsertPartialPublicFileStatus(userfileid varchar, fileownerid int, mailids varchar)
returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_PartialPublicFile select $1, $2, userid from tbl_UserMaster
  where mailid = any(string_to_array($3, ',')) and userid <> $2 returning 1) select count(*) from i $$;

create function spGetUserPublicFileDetails(userid int)
returns table(userfileid varchar, filename varchar, filesize int, owner varchar, uploaddate timestamp)
language sql as $$ select f.userfileid, f.filename, f.filesize, u.loginid, f.uploaddate from tbl_FileUploadingMaster f
  join tbl_UserMaster u on u.userid = f.userid where f.filepermission = 'Public' and f.userid <> $1 order by f.uploaddate desc $$;

create function spGetUserPartialFileDetails(userid int)
returns table(userfileid varchar, filename varchar, filesize int, owner varchar, uploaddate timestamp)
language sql as $$ select f.userfileid, f.filename, f.filesize, u.loginid, f.uploaddate from tbl_PartialPublicFile p
  join tbl_FileUploadingMaster f on f.userfileid = p.userfileid join tbl_UserMaster u on u.userid = f.userid
  where p.userid = $1 and f.filepermission = 'Partial Public' order by f.uploaddate desc $$;

create function spGetDownLoadFileById(userfileid varchar) returns table(filename varchar, filesize int, filecontent bytea,
  userfolderid varchar, usersubfolderid varchar, userfileid varchar)
language sql as $$ select filename, filesize, filecontent, userfolderid, usersubfolderid, userfileid
  from tbl_FileUploadingMaster where userfileid = $1 $$;

create function spInsertFileDownLoadingMaster(userid int, downloadfileid varchar, downloadfolderid varchar,
  downloadsubfolderid varchar, ipaddress varchar) returns table(rowsaffected bigint)
language sql as $$ with i as (insert into tbl_FileDownLoadingMaster (userid, downloadfileid, downloadfolderid,
  downloadsubfolderid, ipaddress) values ($1, $2, $3, $4, $5) returning 1) select count(*) from i $$;

-- admin reports
create function spReportForUserLoginScrutiniger(userid int) returns setof refcursor language plpgsql as $$
#variable_conflict use_column
declare a refcursor; b refcursor; c refcursor; d refcursor; e refcursor; f refcursor;
begin
  open a for select firstname from tbl_UserMaster where userid = $1;
  return next a;
  open b for select loginactivity, startingactivity, endingactivity from tbl_LoginActivity where userid = $1 order by activityid;
  return next b;
  open c for select filename, filesize, filepermission, uploaddate from tbl_FileUploadingMaster where userid = $1 order by uploaddate;
  return next c;
  open d for select f.filename, dl.ipaddress, dl.downloaddate from tbl_FileDownLoadingMaster dl
    join tbl_FileUploadingMaster f on f.userfileid = dl.downloadfileid where dl.userid = $1 order by dl.downloadid;
  return next d;
  open e for select count(*) from tbl_FileUploadingMaster where userid = $1;
  return next e;
  open f for select count(*) from tbl_FileDownLoadingMaster where userid = $1;
  return next f;
end $$;

create function spReportForDiplayUserByDate(fromdate timestamp, todate timestamp)
returns table(userid int, loginid varchar, firstname varchar, lastname varchar, mailid varchar, registrationdate timestamp)
language sql as $$ select userid, loginid, firstname, lastname, mailid, registrationdate from tbl_UserMaster
  where registrationdate >= $1::date and registrationdate < $2::date + 1 and usertype = 'User' order by userid $$;

-- seed data: the file types of the upload page's three folders, and the administrator
insert into tbl_FileTypeMaster (typeprogramname, fileextention) values
  ('Windows Media Video', '.wmv'), ('MPEG Video', '.mpeg'), ('Windows Media', '.wmi'), ('Word Document', '.doc'),
  ('Text File', '.txt'), ('Excel Sheet', '.xl'), ('JPEG Image', '.jpg'), ('PNG Image', '.png'), ('GIF Image', '.gif'),
  ('Bitmap Image', '.bmp'), ('MP3 Audio', '.mp3'), ('Windows Media Audio', '.wma'), ('Wave Audio', '.wav');
insert into tbl_UserMaster (loginid, password, firstname, usertype) values ('admin', 'admin', 'Administrator', 'Admin');
