-- WOLF DB (database wolf) のテーブル。Form1.DatabaseAndStartup.cs GetWolfData と DBItemList.xml が使う列だけ。
-- 患者
CREATE TABLE dsm001 (ptinf_ptid text PRIMARY KEY, ptinf_name text, ptinf_birthday date, ptinf_sex text);
-- 身体情報 (身長 cm・体重 kg は文字列)
CREATE TABLE ds2001 (ptphy_ptid text, ptphy_sryymdhms text, ptphy_height text, ptphy_weight text);
-- 診療行為 (薬歴)
CREATE TABLE ds1002 (sry_ptid text, sry_sryymd text, sry_rennum int, sry_srykbn text, sry_srycd text,
                     sry_srymei text, sry_srysuryo text, sry_termid text, sry_srykaisu text);
-- 検査依頼
CREATE TABLE ds00021 (kanjaid_cod text, iraiid_cod text, ukebi_day text);
-- 検査結果
CREATE TABLE ds00023 (iraiid_cod text, ukebi_day text, kensakmk_cod text, bunya_cod text, kensa_jis_nam text,
                      kekkachi text, tani_nam text, reserve1 text, reserve2 text, reserve3 text);
-- 環境設定
CREATE TABLE dsm999 (env_item_name text PRIMARY KEY, env_setting text);
-- 保険 (日付は yyyymmdd、99999999 は期限なし)
CREATE TABLE dsh001 (ptid text, sakjokbn text, hknname text, hknjanum text, kigo text, num text, honkzkkbn text,
                     hihknjaname text, tekstymd text, tekedymd text);
-- 公費
CREATE TABLE dsh002 (ptid text, sakjokbn text, kohname text, ftnjanum text, jkysnum text, tekstymd text, tekedymd text);
