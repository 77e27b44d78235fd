-- Schema of avalon.db, the client's local store (com.avalon.platform.utils.SqliteHelp).
-- SqliteDatabase runs this file when avalon.db does not exist yet under persistentDataPath.
-- Settings by name (sex, declaration, audio, bgm, code).
CREATE TABLE config (name TEXT, value TEXT);
-- Downloaded asset bundles: id = lower-case file name, s = FileLoadingStatus, v = version.
CREATE TABLE assetbundle (id TEXT, s INTEGER, v INTEGER);
-- Cached avatar images: url, small = 'True' or 'False'.
CREATE TABLE smallAvatar (url TEXT, small TEXT);
