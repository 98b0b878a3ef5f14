-- Schema of the account service's database (SQL Server), one CREATE TABLE per table that the code
-- reads and writes. Columns and types follow the CDbFieldDefinition lists in DbCalvoLio/src
-- (e_Int int, e_Bit bit, e_DateTime datetime, e_Float float, e_VarChar(n) varchar(n), size -1 text)
-- and the literal SQL of libSystem's csUser, csUsers and csDatabaseLog. No view is needed: the
-- users/user_sponsored_ads view is built by CDbViewDefinition as a join over the two tables.

CREATE TABLE [dbo].[messages] (
    [msg_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [release_time] datetime NULL,
    [message] text NULL,
    [link] varchar(1024) NULL
);

CREATE TABLE [dbo].[versions] (
    [version_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [version_code] varchar(50) NULL,
    [release_date] datetime NULL,
    [download_url] varchar(1024) NULL,
    [comments] text NULL,
    [published] bit NULL,
    [auto_update] bit NULL
);

CREATE TABLE [dbo].[versions_epk] (
    [version_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [version_code] varchar(50) NULL,
    [release_date] datetime NULL,
    [download_url] varchar(1024) NULL,
    [comments] text NULL,
    [published] bit NULL,
    [auto_update] bit NULL
);

CREATE TABLE [dbo].[plugin_news_data] (
    [time] datetime NULL,
    [title] varchar(1024) NULL,
    [link] varchar(1024) NULL
);

CREATE TABLE [dbo].[clickbank_marketplace] (
    [clickbank_id] varchar(20) NULL,
    [title] varchar(255) NULL,
    [description] varchar(1000) NULL,
    [has_recurring_products] bit NULL,
    [gravity] float NULL,
    [earned_per_sale] float NULL,
    [percent_per_sale] float NULL,
    [total_earnings_per_sale] float NULL,
    [total_rebill_amount] float NULL,
    [referred] float NULL,
    [category] varchar(100) NULL
);

CREATE TABLE [dbo].[clickbank_marketplace_update] (
    [clickbank_id] varchar(20) NULL,
    [title] varchar(255) NULL,
    [description] varchar(1000) NULL,
    [has_recurring_products] bit NULL,
    [gravity] float NULL,
    [earned_per_sale] float NULL,
    [percent_per_sale] float NULL,
    [total_earnings_per_sale] float NULL,
    [total_rebill_amount] float NULL,
    [referred] float NULL,
    [category] varchar(100) NULL
);

CREATE TABLE [dbo].[users] (
    [user_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [toolbar_id] varchar(100) NULL,
    [version_id] int NULL,
    [first_name] varchar(50) NULL,
    [last_name] varchar(50) NULL,
    [username] varchar(200) NULL,
    [password] varchar(20) NULL,
    [verified] bit NULL,
    [referrer_user_id] int NULL,
    [affiliate_raw_clicks] int NULL,
    [affiliate_unique_clicks] int NULL,
    [verification_code] varchar(30) NULL,
    [operating_system] varchar(200) NULL,
    [internet_explorer] varchar(200) NULL,
    [signup_ip] varchar(15) NULL,
    [signup_time] datetime NULL,
    [last_login_ip] varchar(15) NULL,
    [last_login_time] datetime NULL,
    [clickbank_id] varchar(20) NULL,
    [affiliate_product_ids] varchar(500) NULL,
    [upsell_product_id] varchar(20) NULL
);

-- One row per user: the code reads and updates an ad by user_id (users.user_id)
CREATE TABLE [dbo].[user_sponsored_ads] (
    [user_id] int NULL,
    [ad_enabled] bit NULL,
    [ad_text] varchar(50) NULL,
    [ad_link] varchar(1024) NULL,
    [time_changed] datetime NULL,
    [status] int NULL,
    [clicks] int NULL,
    [last_click_time] datetime NULL,
    [credit_tier1] int NULL,
    [credit_tier2] int NULL
);

-- csUser inserts a row with the username only, then updates the other columns. DataPopulate casts
-- security_level and parent_user_id to int, so they default to csUser's own defaults (999, 0).
CREATE TABLE [dbo].[security_users] (
    [user_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [username] varchar(255) NULL,
    [password] varchar(255) NULL,
    [email] varchar(255) NULL,
    [security_level] int NOT NULL DEFAULT 999,
    [parent_user_id] int NOT NULL DEFAULT 0
);

-- csDatabaseLog increments [connect] / [disconnect] of every row, the counters start at 0.
CREATE TABLE [dbo].[_admin_connections] (
    [connect] int NOT NULL DEFAULT 0,
    [disconnect] int NOT NULL DEFAULT 0
);
