/*
 * Defines database table descriptions and typed record wrappers for several tables. Each table
 * class creates its column descriptions as instance fields. Its constructor registers them in a
 * fixed order and passes the table name to the base class. It then overrides the query pieces
 * (select list, source table), the editable flag and a factory for its record type. Each record
 * class subclasses CDbTableRecord and reads or writes columns by position index, using the same
 * order in which the matching table class registers them. A record comes either from a table's
 * oCreateRecord, which binds it to that definition instance, or from a parameterless constructor
 * that binds to a shared definition on CDbDef.oDef.
 */
namespace DbCalvoLio {
	/// <summary>
	/// Description of the plugin_news_data table: three columns (a date-time and two text columns),
	/// read and written through PluginNewsDataRecord.
	/// </summary>
	public class PluginNewsData : libSystem.CDbTableDefinition {
		/// <summary>
		/// Arguments in order: column name, a property-style name, column type, a size (0 for
		/// non-text types), a flag, a display label, a format (empty pattern here), the
		/// table-qualified column name and a second flag. Every column in this file uses the same
		/// argument layout.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Time = new libSystem.CDbFieldDefinition("time", "Time",   libSystem.CDbFieldDefinition.EType.e_DateTime,0, true, "Time", new libSystem.CDbFieldFormat(""), "plugin_news_data.time", false );
		/// <summary>
		/// Text column with size 1024. The link column below uses the same size.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Title = new libSystem.CDbFieldDefinition("title", "Title",   libSystem.CDbFieldDefinition.EType.e_VarChar,1024, true, "Title", new libSystem.CDbFieldFormat(""), "plugin_news_data.title", false );
		public libSystem.CDbFieldDefinition f_Link = new libSystem.CDbFieldDefinition("link", "Link",   libSystem.CDbFieldDefinition.EType.e_VarChar,1024, true, "Link", new libSystem.CDbFieldFormat(""), "plugin_news_data.link", false );

		/// <summary>
		/// The string passed to the base constructor is the table name. sSelectFrom returns the
		/// same literal, so a rename has to change both places.
		/// </summary>
		public PluginNewsData() : base( "plugin_news_data") {
			// Registration order sets the positions that PluginNewsDataRecord uses: time is 0,
			// title is 1 and link is 2. Reordering these calls without changing the record's
			// indices would make its accessors read the wrong columns.
			RegisterField(f_Time);
			RegisterField(f_Title);
			RegisterField(f_Link);
		}

		/// <summary>
		/// Returns the SQL wildcard, so any query built from this selects every column of the table
		/// rather than a list made from the registered fields.
		/// </summary>
		public override string sSelectFields() {
			return "*";
		}

		/// <summary>
		/// Source table for the query. It matches the name given to the base constructor.
		/// </summary>
		public override string sSelectFrom() {
			return "plugin_news_data";
		}

		/// <summary>
		/// Returns true unconditionally, marking this table as editable for whatever code checks
		/// the flag.
		/// </summary>
		public override bool bEditable() {
			return true;
		}

		/// <summary>
		/// Passes this definition into the record, so the record uses this instance's registered
		/// fields and not the shared one behind the record's parameterless constructor.
		/// </summary>
		public override libSystem.CDbRecord oCreateRecord() {
			return new PluginNewsDataRecord( this);
		}
	} // class PluginNewsData {} 

	/// <summary>
	/// Description of the clickbank_marketplace table: eleven columns registered in the order
	/// ClickbankMarketplaceRecord expects, indices 0 to 10.
	/// </summary>
	public class ClickbankMarketplace : libSystem.CDbTableDefinition {
		/// <summary>
		/// Text column limited to 20 characters. Users has a clickbank_id column with the same
		/// size.
		/// </summary>
		public libSystem.CDbFieldDefinition f_ClickbankId = new libSystem.CDbFieldDefinition("clickbank_id", "ClickbankId",   libSystem.CDbFieldDefinition.EType.e_VarChar,20, true, "Clickbank Id", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.clickbank_id", false );
		public libSystem.CDbFieldDefinition f_Title = new libSystem.CDbFieldDefinition("title", "Title",   libSystem.CDbFieldDefinition.EType.e_VarChar,255, true, "Title", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.title", false );
		public libSystem.CDbFieldDefinition f_Description = new libSystem.CDbFieldDefinition("description", "Description",   libSystem.CDbFieldDefinition.EType.e_VarChar,1000, true, "Description", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.description", false );
		/// <summary>
		/// Bit column. The record exposes it as a bool through bField at index 3.
		/// </summary>
		public libSystem.CDbFieldDefinition f_HasRecurringProducts = new libSystem.CDbFieldDefinition("has_recurring_products", "HasRecurringProducts",   libSystem.CDbFieldDefinition.EType.e_Bit,0, true, "Has Recurring Products", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.has_recurring_products", false );
		/// <summary>
		/// Float column. The record reads it as a double through fField. The six Float columns here
		/// take indices 4 to 9.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Gravity = new libSystem.CDbFieldDefinition("gravity", "Gravity",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Gravity", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.gravity", false );
		public libSystem.CDbFieldDefinition f_EarnedPerSale = new libSystem.CDbFieldDefinition("earned_per_sale", "EarnedPerSale",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Earned Per Sale", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.earned_per_sale", false );
		public libSystem.CDbFieldDefinition f_PercentPerSale = new libSystem.CDbFieldDefinition("percent_per_sale", "PercentPerSale",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Percent Per Sale", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.percent_per_sale", false );
		public libSystem.CDbFieldDefinition f_TotalEarningsPerSale = new libSystem.CDbFieldDefinition("total_earnings_per_sale", "TotalEarningsPerSale",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Total Earnings Per Sale", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.total_earnings_per_sale", false );
		public libSystem.CDbFieldDefinition f_TotalRebillAmount = new libSystem.CDbFieldDefinition("total_rebill_amount", "TotalRebillAmount",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Total Rebill Amount", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.total_rebill_amount", false );
		public libSystem.CDbFieldDefinition f_Referred = new libSystem.CDbFieldDefinition("referred", "Referred",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Referred", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.referred", false );
		/// <summary>
		/// Last registered column (index 10), a text column with size 100.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Category = new libSystem.CDbFieldDefinition("category", "Category",   libSystem.CDbFieldDefinition.EType.e_VarChar,100, true, "Category", new libSystem.CDbFieldFormat(""), "clickbank_marketplace.category", false );

		/// <summary>
		/// Registers the eleven columns. For example, the fifth call (gravity) gives index 4, which
		/// is the index fGravity reads in ClickbankMarketplaceRecord.
		/// </summary>
		public ClickbankMarketplace() : base( "clickbank_marketplace") {
			RegisterField(f_ClickbankId);
			RegisterField(f_Title);
			RegisterField(f_Description);
			RegisterField(f_HasRecurringProducts);
			RegisterField(f_Gravity);
			RegisterField(f_EarnedPerSale);
			RegisterField(f_PercentPerSale);
			RegisterField(f_TotalEarningsPerSale);
			RegisterField(f_TotalRebillAmount);
			RegisterField(f_Referred);
			RegisterField(f_Category);
		}

		/// <summary>
		/// Wildcard select list, the same as the other tables in this file.
		/// </summary>
		public override string sSelectFields() {
			return "*";
		}

		/// <summary>
		/// Source table for the query. It has to agree with the base constructor argument.
		/// </summary>
		public override string sSelectFrom() {
			return "clickbank_marketplace";
		}

		/// <summary>
		/// Editable flag, hard-coded to true.
		/// </summary>
		public override bool bEditable() {
			return true;
		}

		/// <summary>
		/// Builds the record type whose accessors match this registration order, bound to this
		/// instance.
		/// </summary>
		public override libSystem.CDbRecord oCreateRecord() {
			return new ClickbankMarketplaceRecord( this);
		}
	} // class ClickbankMarketplace {} 

	/// <summary>
	/// Same eleven columns in the same order as ClickbankMarketplace, but for the
	/// clickbank_marketplace_update table. Only the table name and the qualified column names
	/// differ.
	/// </summary>
	public class ClickbankMarketplaceUpdate : libSystem.CDbTableDefinition {
		/// <summary>
		/// The qualified name uses the clickbank_marketplace_update prefix. Copying a line from
		/// ClickbankMarketplace without changing that prefix would point the column at the other
		/// table.
		/// </summary>
		public libSystem.CDbFieldDefinition f_ClickbankId = new libSystem.CDbFieldDefinition("clickbank_id", "ClickbankId",   libSystem.CDbFieldDefinition.EType.e_VarChar,20, true, "Clickbank Id", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.clickbank_id", false );
		public libSystem.CDbFieldDefinition f_Title = new libSystem.CDbFieldDefinition("title", "Title",   libSystem.CDbFieldDefinition.EType.e_VarChar,255, true, "Title", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.title", false );
		public libSystem.CDbFieldDefinition f_Description = new libSystem.CDbFieldDefinition("description", "Description",   libSystem.CDbFieldDefinition.EType.e_VarChar,1000, true, "Description", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.description", false );
		public libSystem.CDbFieldDefinition f_HasRecurringProducts = new libSystem.CDbFieldDefinition("has_recurring_products", "HasRecurringProducts",   libSystem.CDbFieldDefinition.EType.e_Bit,0, true, "Has Recurring Products", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.has_recurring_products", false );
		public libSystem.CDbFieldDefinition f_Gravity = new libSystem.CDbFieldDefinition("gravity", "Gravity",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Gravity", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.gravity", false );
		public libSystem.CDbFieldDefinition f_EarnedPerSale = new libSystem.CDbFieldDefinition("earned_per_sale", "EarnedPerSale",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Earned Per Sale", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.earned_per_sale", false );
		public libSystem.CDbFieldDefinition f_PercentPerSale = new libSystem.CDbFieldDefinition("percent_per_sale", "PercentPerSale",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Percent Per Sale", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.percent_per_sale", false );
		public libSystem.CDbFieldDefinition f_TotalEarningsPerSale = new libSystem.CDbFieldDefinition("total_earnings_per_sale", "TotalEarningsPerSale",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Total Earnings Per Sale", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.total_earnings_per_sale", false );
		public libSystem.CDbFieldDefinition f_TotalRebillAmount = new libSystem.CDbFieldDefinition("total_rebill_amount", "TotalRebillAmount",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Total Rebill Amount", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.total_rebill_amount", false );
		public libSystem.CDbFieldDefinition f_Referred = new libSystem.CDbFieldDefinition("referred", "Referred",   libSystem.CDbFieldDefinition.EType.e_Float,0, true, "Referred", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.referred", false );
		public libSystem.CDbFieldDefinition f_Category = new libSystem.CDbFieldDefinition("category", "Category",   libSystem.CDbFieldDefinition.EType.e_VarChar,100, true, "Category", new libSystem.CDbFieldFormat(""), "clickbank_marketplace_update.category", false );

		/// <summary>
		/// Registration order is the same as in ClickbankMarketplace, so column positions 0 to 10
		/// mean the same thing in both tables.
		/// </summary>
		public ClickbankMarketplaceUpdate() : base( "clickbank_marketplace_update") {
			RegisterField(f_ClickbankId);
			RegisterField(f_Title);
			RegisterField(f_Description);
			RegisterField(f_HasRecurringProducts);
			RegisterField(f_Gravity);
			RegisterField(f_EarnedPerSale);
			RegisterField(f_PercentPerSale);
			RegisterField(f_TotalEarningsPerSale);
			RegisterField(f_TotalRebillAmount);
			RegisterField(f_Referred);
			RegisterField(f_Category);
		}

		/// <summary>
		/// Wildcard select list.
		/// </summary>
		public override string sSelectFields() {
			return "*";
		}

		/// <summary>
		/// Source table. It matches the name given to the base constructor.
		/// </summary>
		public override string sSelectFrom() {
			return "clickbank_marketplace_update";
		}

		/// <summary>
		/// Editable flag, hard-coded to true.
		/// </summary>
		public override bool bEditable() {
			return true;
		}

		/// <summary>
		/// Returns a ClickbankMarketplaceUpdateRecord rather than a ClickbankMarketplaceRecord,
		/// even though the columns are the same.
		/// </summary>
		public override libSystem.CDbRecord oCreateRecord() {
			return new ClickbankMarketplaceUpdateRecord( this);
		}
	} // class ClickbankMarketplaceUpdate {} 

	/// <summary>
	/// Description of the user_sponsored_ads table: ten columns, with user_id registered first at
	/// position 0.
	/// </summary>
	public class UserSponsoredAds : libSystem.CDbTableDefinition {
		/// <summary>
		/// Integer user_id. Unlike users.user_id, it uses the same flag values (true, then false)
		/// as the other plain columns.
		/// </summary>
		public libSystem.CDbFieldDefinition f_UserId = new libSystem.CDbFieldDefinition("user_id", "UserId",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "User Id", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.user_id", false );
		public libSystem.CDbFieldDefinition f_AdEnabled = new libSystem.CDbFieldDefinition("ad_enabled", "AdEnabled",   libSystem.CDbFieldDefinition.EType.e_Bit,0, true, "Ad Enabled", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.ad_enabled", false );
		/// <summary>
		/// Text column with size 50, the shortest text size in this table. The ad link next to it
		/// allows 1024.
		/// </summary>
		public libSystem.CDbFieldDefinition f_AdText = new libSystem.CDbFieldDefinition("ad_text", "AdText",   libSystem.CDbFieldDefinition.EType.e_VarChar,50, true, "Ad Text", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.ad_text", false );
		public libSystem.CDbFieldDefinition f_AdLink = new libSystem.CDbFieldDefinition("ad_link", "AdLink",   libSystem.CDbFieldDefinition.EType.e_VarChar,1024, true, "Ad Link", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.ad_link", false );
		/// <summary>
		/// Date-time column that sits between the text columns and the counters in registration
		/// order.
		/// </summary>
		public libSystem.CDbFieldDefinition f_TimeChanged = new libSystem.CDbFieldDefinition("time_changed", "TimeChanged",   libSystem.CDbFieldDefinition.EType.e_DateTime,0, true, "Time Changed", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.time_changed", false );
		public libSystem.CDbFieldDefinition f_Status = new libSystem.CDbFieldDefinition("status", "Status",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Status", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.status", false );
		/// <summary>
		/// Integer counter column registered at position 6. last_click_time follows at position 7.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Clicks = new libSystem.CDbFieldDefinition("clicks", "Clicks",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Clicks", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.clicks", false );
		public libSystem.CDbFieldDefinition f_LastClickTime = new libSystem.CDbFieldDefinition("last_click_time", "LastClickTime",   libSystem.CDbFieldDefinition.EType.e_DateTime,0, true, "Last Click Time", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.last_click_time", false );
		/// <summary>
		/// Two integer columns, credit_tier1 and credit_tier2, registered last at positions 8 and
		/// 9.
		/// </summary>
		public libSystem.CDbFieldDefinition f_CreditTier1 = new libSystem.CDbFieldDefinition("credit_tier1", "CreditTier1",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Credit Tier1", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.credit_tier1", false );
		public libSystem.CDbFieldDefinition f_CreditTier2 = new libSystem.CDbFieldDefinition("credit_tier2", "CreditTier2",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Credit Tier2", new libSystem.CDbFieldFormat(""), "user_sponsored_ads.credit_tier2", false );

		/// <summary>
		/// Registers all ten columns. The call order fixes their positions: user_id is 0 and
		/// credit_tier2 is 9.
		/// </summary>
		public UserSponsoredAds() : base( "user_sponsored_ads") {
			RegisterField(f_UserId);
			RegisterField(f_AdEnabled);
			RegisterField(f_AdText);
			RegisterField(f_AdLink);
			RegisterField(f_TimeChanged);
			RegisterField(f_Status);
			RegisterField(f_Clicks);
			RegisterField(f_LastClickTime);
			RegisterField(f_CreditTier1);
			RegisterField(f_CreditTier2);
		}

		/// <summary>
		/// Wildcard select list.
		/// </summary>
		public override string sSelectFields() {
			return "*";
		}

		/// <summary>
		/// Source table. It matches the base constructor argument.
		/// </summary>
		public override string sSelectFrom() {
			return "user_sponsored_ads";
		}

		/// <summary>
		/// Editable flag, hard-coded to true.
		/// </summary>
		public override bool bEditable() {
			return true;
		}

		/// <summary>
		/// Builds a UserSponsoredAdsRecord bound to this definition instance.
		/// </summary>
		public override libSystem.CDbRecord oCreateRecord() {
			return new UserSponsoredAdsRecord( this);
		}
	} // class UserSponsoredAds {} 

	/// <summary>
	/// Description of the users table: twenty-one columns registered at positions 0 to 20.
	/// </summary>
	public class Users : libSystem.CDbTableDefinition {
		/// <summary>
		/// The only column in this class whose two flags are reversed: false in the fifth argument
		/// and true in the last. VersionsEpk's version_id uses the same pattern for its first
		/// column.
		/// </summary>
		public libSystem.CDbFieldDefinition f_UserId = new libSystem.CDbFieldDefinition("user_id", "UserId",   libSystem.CDbFieldDefinition.EType.e_Int,0, false, "User Id", new libSystem.CDbFieldFormat(""), "users.user_id", true );
		public libSystem.CDbFieldDefinition f_ToolbarId = new libSystem.CDbFieldDefinition("toolbar_id", "ToolbarId",   libSystem.CDbFieldDefinition.EType.e_VarChar,100, true, "Toolbar Id", new libSystem.CDbFieldFormat(""), "users.toolbar_id", false );
		/// <summary>
		/// Integer version_id column registered at position 2. Its name matches the first column of
		/// versions_epk.
		/// </summary>
		public libSystem.CDbFieldDefinition f_VersionId = new libSystem.CDbFieldDefinition("version_id", "VersionId",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Version Id", new libSystem.CDbFieldFormat(""), "users.version_id", false );
		public libSystem.CDbFieldDefinition f_FirstName = new libSystem.CDbFieldDefinition("first_name", "FirstName",   libSystem.CDbFieldDefinition.EType.e_VarChar,50, true, "First Name", new libSystem.CDbFieldFormat(""), "users.first_name", false );
		public libSystem.CDbFieldDefinition f_LastName = new libSystem.CDbFieldDefinition("last_name", "LastName",   libSystem.CDbFieldDefinition.EType.e_VarChar,50, true, "Last Name", new libSystem.CDbFieldFormat(""), "users.last_name", false );
		public libSystem.CDbFieldDefinition f_Username = new libSystem.CDbFieldDefinition("username", "Username",   libSystem.CDbFieldDefinition.EType.e_VarChar,200, true, "Username", new libSystem.CDbFieldFormat(""), "users.username", false );
		/// <summary>
		/// Text column with size 20.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Password = new libSystem.CDbFieldDefinition("password", "Password",   libSystem.CDbFieldDefinition.EType.e_VarChar,20, true, "Password", new libSystem.CDbFieldFormat(""), "users.password", false );
		public libSystem.CDbFieldDefinition f_Verified = new libSystem.CDbFieldDefinition("verified", "Verified",   libSystem.CDbFieldDefinition.EType.e_Bit,0, true, "Verified", new libSystem.CDbFieldFormat(""), "users.verified", false );
		/// <summary>
		/// Integer referrer_user_id column. Its type matches user_id.
		/// </summary>
		public libSystem.CDbFieldDefinition f_ReferrerUserId = new libSystem.CDbFieldDefinition("referrer_user_id", "ReferrerUserId",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Referrer User Id", new libSystem.CDbFieldFormat(""), "users.referrer_user_id", false );
		/// <summary>
		/// Raw and unique click counts are two separate integer columns at positions 9 and 10.
		/// </summary>
		public libSystem.CDbFieldDefinition f_AffiliateRawClicks = new libSystem.CDbFieldDefinition("affiliate_raw_clicks", "AffiliateRawClicks",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Affiliate Raw Clicks", new libSystem.CDbFieldFormat(""), "users.affiliate_raw_clicks", false );
		public libSystem.CDbFieldDefinition f_AffiliateUniqueClicks = new libSystem.CDbFieldDefinition("affiliate_unique_clicks", "AffiliateUniqueClicks",   libSystem.CDbFieldDefinition.EType.e_Int,0, true, "Affiliate Unique Clicks", new libSystem.CDbFieldFormat(""), "users.affiliate_unique_clicks", false );
		public libSystem.CDbFieldDefinition f_VerificationCode = new libSystem.CDbFieldDefinition("verification_code", "VerificationCode",   libSystem.CDbFieldDefinition.EType.e_VarChar,30, true, "Verification Code", new libSystem.CDbFieldFormat(""), "users.verification_code", false );
		public libSystem.CDbFieldDefinition f_OperatingSystem = new libSystem.CDbFieldDefinition("operating_system", "OperatingSystem",   libSystem.CDbFieldDefinition.EType.e_VarChar,200, true, "Operating System", new libSystem.CDbFieldFormat(""), "users.operating_system", false );
		public libSystem.CDbFieldDefinition f_InternetExplorer = new libSystem.CDbFieldDefinition("internet_explorer", "InternetExplorer",   libSystem.CDbFieldDefinition.EType.e_VarChar,200, true, "Internet Explorer", new libSystem.CDbFieldFormat(""), "users.internet_explorer", false );
		public libSystem.CDbFieldDefinition f_SignupIp = new libSystem.CDbFieldDefinition("signup_ip", "SignupIp",   libSystem.CDbFieldDefinition.EType.e_VarChar,15, true, "Signup Ip", new libSystem.CDbFieldFormat(""), "users.signup_ip", false );
		/// <summary>
		/// Date-time column registered at position 15. last_login_time at position 17 uses the same
		/// type.
		/// </summary>
		public libSystem.CDbFieldDefinition f_SignupTime = new libSystem.CDbFieldDefinition("signup_time", "SignupTime",   libSystem.CDbFieldDefinition.EType.e_DateTime,0, true, "Signup Time", new libSystem.CDbFieldFormat(""), "users.signup_time", false );
		public libSystem.CDbFieldDefinition f_LastLoginIp = new libSystem.CDbFieldDefinition("last_login_ip", "LastLoginIp",   libSystem.CDbFieldDefinition.EType.e_VarChar,15, true, "Last Login Ip", new libSystem.CDbFieldFormat(""), "users.last_login_ip", false );
		public libSystem.CDbFieldDefinition f_LastLoginTime = new libSystem.CDbFieldDefinition("last_login_time", "LastLoginTime",   libSystem.CDbFieldDefinition.EType.e_DateTime,0, true, "Last Login Time", new libSystem.CDbFieldFormat(""), "users.last_login_time", false );
		public libSystem.CDbFieldDefinition f_ClickbankId = new libSystem.CDbFieldDefinition("clickbank_id", "ClickbankId",   libSystem.CDbFieldDefinition.EType.e_VarChar,20, true, "Clickbank Id", new libSystem.CDbFieldFormat(""), "users.clickbank_id", false );
		/// <summary>
		/// Text column with size 500, the largest text size in this table.
		/// </summary>
		public libSystem.CDbFieldDefinition f_AffiliateProductIds = new libSystem.CDbFieldDefinition("affiliate_product_ids", "AffiliateProductIds",   libSystem.CDbFieldDefinition.EType.e_VarChar,500, true, "Affiliate Product Ids", new libSystem.CDbFieldFormat(""), "users.affiliate_product_ids", false );
		public libSystem.CDbFieldDefinition f_UpsellProductId = new libSystem.CDbFieldDefinition("upsell_product_id", "UpsellProductId",   libSystem.CDbFieldDefinition.EType.e_VarChar,20, true, "Upsell Product Id", new libSystem.CDbFieldFormat(""), "users.upsell_product_id", false );

		/// <summary>
		/// Registers the twenty-one columns. Any record type that reads this table by index depends
		/// on this call order.
		/// </summary>
		public Users() : base( "users") {
			RegisterField(f_UserId);
			RegisterField(f_ToolbarId);
			RegisterField(f_VersionId);
			RegisterField(f_FirstName);
			RegisterField(f_LastName);
			RegisterField(f_Username);
			RegisterField(f_Password);
			RegisterField(f_Verified);
			RegisterField(f_ReferrerUserId);
			RegisterField(f_AffiliateRawClicks);
			RegisterField(f_AffiliateUniqueClicks);
			RegisterField(f_VerificationCode);
			RegisterField(f_OperatingSystem);
			RegisterField(f_InternetExplorer);
			RegisterField(f_SignupIp);
			RegisterField(f_SignupTime);
			RegisterField(f_LastLoginIp);
			RegisterField(f_LastLoginTime);
			RegisterField(f_ClickbankId);
			RegisterField(f_AffiliateProductIds);
			RegisterField(f_UpsellProductId);
		}

		/// <summary>
		/// Wildcard select list.
		/// </summary>
		public override string sSelectFields() {
			return "*";
		}

		/// <summary>
		/// Source table. It matches the base constructor argument.
		/// </summary>
		public override string sSelectFrom() {
			return "users";
		}

		/// <summary>
		/// Editable flag, hard-coded to true.
		/// </summary>
		public override bool bEditable() {
			return true;
		}

		/// <summary>
		/// Builds a UsersRecord bound to this definition instance.
		/// </summary>
		public override libSystem.CDbRecord oCreateRecord() {
			return new UsersRecord( this);
		}
	} // class Users {} 

	/// <summary>
	/// Description of the versions_epk table: seven columns in the same order and with the same
	/// types that VersionsRecord reads.
	/// </summary>
	public class VersionsEpk : libSystem.CDbTableDefinition {
		/// <summary>
		/// First column, with the reversed flag pattern (false, then true) that users.user_id also
		/// has.
		/// </summary>
		public libSystem.CDbFieldDefinition f_VersionId = new libSystem.CDbFieldDefinition("version_id", "VersionId",   libSystem.CDbFieldDefinition.EType.e_Int,0, false, "Version Id", new libSystem.CDbFieldFormat(""), "versions_epk.version_id", true );
		public libSystem.CDbFieldDefinition f_VersionCode = new libSystem.CDbFieldDefinition("version_code", "VersionCode",   libSystem.CDbFieldDefinition.EType.e_VarChar,50, true, "Version Code", new libSystem.CDbFieldFormat(""), "versions_epk.version_code", false );
		public libSystem.CDbFieldDefinition f_ReleaseDate = new libSystem.CDbFieldDefinition("release_date", "ReleaseDate",   libSystem.CDbFieldDefinition.EType.e_DateTime,0, true, "Release Date", new libSystem.CDbFieldFormat(""), "versions_epk.release_date", false );
		public libSystem.CDbFieldDefinition f_DownloadUrl = new libSystem.CDbFieldDefinition("download_url", "DownloadUrl",   libSystem.CDbFieldDefinition.EType.e_VarChar,1024, true, "Download Url", new libSystem.CDbFieldFormat(""), "versions_epk.download_url", false );
		/// <summary>
		/// The only column in this file whose size argument is -1 instead of 0 or a positive
		/// length. Code that reads the size has to handle that value.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Comments = new libSystem.CDbFieldDefinition("comments", "Comments",   libSystem.CDbFieldDefinition.EType.e_VarChar,-1, true, "Comments", new libSystem.CDbFieldFormat(""), "versions_epk.comments", false );
		/// <summary>
		/// Two Bit columns, published and auto_update, registered last at positions 5 and 6.
		/// </summary>
		public libSystem.CDbFieldDefinition f_Published = new libSystem.CDbFieldDefinition("published", "Published",   libSystem.CDbFieldDefinition.EType.e_Bit,0, true, "Published", new libSystem.CDbFieldFormat(""), "versions_epk.published", false );
		public libSystem.CDbFieldDefinition f_AutoUpdate = new libSystem.CDbFieldDefinition("auto_update", "AutoUpdate",   libSystem.CDbFieldDefinition.EType.e_Bit,0, true, "Auto Update", new libSystem.CDbFieldFormat(""), "versions_epk.auto_update", false );

		/// <summary>
		/// Registers the seven columns. The call order gives version_id position 0 and auto_update
		/// position 6.
		/// </summary>
		public VersionsEpk() : base( "versions_epk") {
			RegisterField(f_VersionId);
			RegisterField(f_VersionCode);
			RegisterField(f_ReleaseDate);
			RegisterField(f_DownloadUrl);
			RegisterField(f_Comments);
			RegisterField(f_Published);
			RegisterField(f_AutoUpdate);
		}

		/// <summary>
		/// Wildcard select list.
		/// </summary>
		public override string sSelectFields() {
			return "*";
		}

		/// <summary>
		/// Source table. It matches the base constructor argument.
		/// </summary>
		public override string sSelectFrom() {
			return "versions_epk";
		}

		/// <summary>
		/// Editable flag, hard-coded to true.
		/// </summary>
		public override bool bEditable() {
			return true;
		}

		/// <summary>
		/// Returns a VersionsEpkRecord, not the VersionsRecord defined below, even though that
		/// class indexes the same column layout.
		/// </summary>
		public override libSystem.CDbRecord oCreateRecord() {
			return new VersionsEpkRecord( this);
		}
	} // class VersionsEpk {} 

	/// <summary>
	/// Typed access to a four-column row: an integer id at 0, a date-time at 1 and two strings at 2
	/// and 3.
	/// </summary>
	public class MessagesRecord : libSystem.CDbTableRecord {
		/// <summary>
		/// The parameterless constructor binds to the shared t_Messages definition on CDbDef.oDef
		/// instead of taking one from the caller.
		/// </summary>
		public MessagesRecord() : base( CDbDef.oDef.t_Messages) {
		}

		/// <summary>
		/// Used when a definition instance is supplied, as the oCreateRecord overrides in this file
		/// do for their own record types.
		/// </summary>
		public MessagesRecord( libSystem.CDbTableDefinition a_oTableDefinition) : base( a_oTableDefinition) {
		}

		/// <summary>
		/// Read-only property. Writes go through SetMsgId, and both use index 0.
		/// </summary>
		public int iMsgId { get{ return iField( 0); } }
		public void SetMsgId( int a_iValue) {
			SetField( 0, a_iValue);
		}

		/// <summary>
		/// Read-only property over index 1. SetReleaseTime writes the same slot.
		/// </summary>
		public System.DateTime dReleaseTime { get{ return dField( 1); } }
		public void SetReleaseTime( System.DateTime a_dValue) {
			SetField( 1, a_dValue);
		}

		public string sMessage { get{ return sField( 2); } }
		public void SetMessage( string a_sValue) {
			SetField( 2, a_sValue);
		}

		public string sLink { get{ return sField( 3); } }
		public void SetLink( string a_sValue) {
			SetField( 3, a_sValue);
		}

		/// <summary>
		/// Sets indices 1 to 3 in order and leaves the message id at index 0 unchanged. Call
		/// SetMsgId separately to assign it.
		/// </summary>
		public void Set( System.DateTime a_dReleaseTime, string a_sMessage, string a_sLink) {
			SetReleaseTime( a_dReleaseTime);
			SetMessage( a_sMessage);
			SetLink( a_sLink);
		}
	} // class MessagesRecord {} 

	/// <summary>
	/// Typed access to a seven-column row whose indices and types line up with the order
	/// VersionsEpk registers: id, code, release date, download URL, comments, published,
	/// auto-update.
	/// </summary>
	public class VersionsRecord : libSystem.CDbTableRecord {
		/// <summary>
		/// The parameterless constructor binds to the shared t_Versions definition on CDbDef.oDef.
		/// </summary>
		public VersionsRecord() : base( CDbDef.oDef.t_Versions) {
		}

		/// <summary>
		/// Binds the record to the definition instance the caller passes in.
		/// </summary>
		public VersionsRecord( libSystem.CDbTableDefinition a_oTableDefinition) : base( a_oTableDefinition) {
		}

		/// <summary>
		/// Integer id at index 0, read through iField. SetVersionId writes the same slot.
		/// </summary>
		public int iVersionId { get{ return iField( 0); } }
		public void SetVersionId( int a_iValue) {
			SetField( 0, a_iValue);
		}

		public string sVersionCode { get{ return sField( 1); } }
		public void SetVersionCode( string a_sValue) {
			SetField( 1, a_sValue);
		}

		public System.DateTime dReleaseDate { get{ return dField( 2); } }
		public void SetReleaseDate( System.DateTime a_dValue) {
			SetField( 2, a_dValue);
		}

		public string sDownloadUrl { get{ return sField( 3); } }
		public void SetDownloadUrl( string a_sValue) {
			SetField( 3, a_sValue);
		}

		public string sComments { get{ return sField( 4); } }
		public void SetComments( string a_sValue) {
			SetField( 4, a_sValue);
		}

		/// <summary>
		/// The two flags at indices 5 and 6 are read through bField as bools.
		/// </summary>
		public bool bPublished { get{ return bField( 5); } }
		public void SetPublished( bool a_bValue) {
			SetField( 5, a_bValue);
		}

		public bool bAutoUpdate { get{ return bField( 6); } }
		public void SetAutoUpdate( bool a_bValue) {
			SetField( 6, a_bValue);
		}

		/// <summary>
		/// Writes indices 1 to 6 and leaves the version id at index 0 as it was. The parameter
		/// order matches the column order, so the two trailing bools are easy to swap without a
		/// compiler error.
		/// </summary>
		public void Set( string a_sVersionCode, System.DateTime a_dReleaseDate, string a_sDownloadUrl, string a_sComments, bool a_bPublished, bool a_bAutoUpdate) {
			SetVersionCode( a_sVersionCode);
			SetReleaseDate( a_dReleaseDate);
			SetDownloadUrl( a_sDownloadUrl);
			SetComments( a_sComments);
			SetPublished( a_bPublished);
			SetAutoUpdate( a_bAutoUpdate);
		}
	} // class VersionsRecord {} 

	/// <summary>
	/// Typed access to plugin_news_data rows, using positions 0 to 2 from PluginNewsData's
	/// registration order.
	/// </summary>
	public class PluginNewsDataRecord : libSystem.CDbTableRecord {
		/// <summary>
		/// The parameterless constructor binds to the shared t_PluginNewsData definition.
		/// PluginNewsData.oCreateRecord uses the other constructor instead.
		/// </summary>
		public PluginNewsDataRecord() : base( CDbDef.oDef.t_PluginNewsData) {
		}

		/// <summary>
		/// Binds the record to the definition instance the caller passes in.
		/// </summary>
		public PluginNewsDataRecord( libSystem.CDbTableDefinition a_oTableDefinition) : base( a_oTableDefinition) {
		}

		/// <summary>
		/// Date-time at index 0, read through dField. SetTime writes the same slot.
		/// </summary>
		public System.DateTime dTime { get{ return dField( 0); } }
		public void SetTime( System.DateTime a_dValue) {
			SetField( 0, a_dValue);
		}

		/// <summary>
		/// The title at index 1 and the link at index 2 are both read through sField.
		/// </summary>
		public string sTitle { get{ return sField( 1); } }
		public void SetTitle( string a_sValue) {
			SetField( 1, a_sValue);
		}

		public string sLink { get{ return sField( 2); } }
		public void SetLink( string a_sValue) {
			SetField( 2, a_sValue);
		}

		/// <summary>
		/// Unlike the Messages and Versions records, this Set also writes index 0, so every column
		/// of the row is assigned.
		/// </summary>
		public void Set( System.DateTime a_dTime, string a_sTitle, string a_sLink) {
			SetTime( a_dTime);
			SetTitle( a_sTitle);
			SetLink( a_sLink);
		}
	} // class PluginNewsDataRecord {} 

	/// <summary>
	/// Typed access to clickbank_marketplace rows, indices 0 to 10, in the order
	/// ClickbankMarketplace registers them.
	/// </summary>
	public class ClickbankMarketplaceRecord : libSystem.CDbTableRecord {
		/// <summary>
		/// The parameterless constructor binds to the shared t_ClickbankMarketplace definition on
		/// CDbDef.oDef.
		/// </summary>
		public ClickbankMarketplaceRecord() : base( CDbDef.oDef.t_ClickbankMarketplace) {
		}

		/// <summary>
		/// Binds the record to the definition instance the caller passes in.
		/// ClickbankMarketplace.oCreateRecord uses this constructor with itself.
		/// </summary>
		public ClickbankMarketplaceRecord( libSystem.CDbTableDefinition a_oTableDefinition) : base( a_oTableDefinition) {
		}

		/// <summary>
		/// String id at index 0, read through sField. SetClickbankId writes the same slot.
		/// </summary>
		public string sClickbankId { get{ return sField( 0); } }
		public void SetClickbankId( string a_sValue) {
			SetField( 0, a_sValue);
		}

		public string sTitle { get{ return sField( 1); } }
		public void SetTitle( string a_sValue) {
			SetField( 1, a_sValue);
		}

		public string sDescription { get{ return sField( 2); } }
		public void SetDescription( string a_sValue) {
			SetField( 2, a_sValue);
		}

		/// <summary>
		/// Bit column at index 3, exposed as a bool.
		/// </summary>
		public bool bHasRecurringProducts { get{ return bField( 3); } }
		public void SetHasRecurringProducts( bool a_bValue) {
			SetField( 3, a_bValue);
		}

		/// <summary>
		/// Float columns come back as double through fField. Indices 4 to 9 follow the same
		/// pattern.
		/// </summary>
		public double fGravity { get{ return fField( 4); } }
		public void SetGravity( double a_fValue) {
			SetField( 4, a_fValue);
		}

		public double fEarnedPerSale { get{ return fField( 5); } }
		public void SetEarnedPerSale( double a_fValue) {
			SetField( 5, a_fValue);
		}

		public double fPercentPerSale { get{ return fField( 6); } }
		public void SetPercentPerSale( double a_fValue) {
			SetField( 6, a_fValue);
		}

		public double fTotalEarningsPerSale { get{ return fField( 7); } }
		public void SetTotalEarningsPerSale( double a_fValue) {
			SetField( 7, a_fValue);
		}

		public double fTotalRebillAmount { get{ return fField( 8); } }
		public void SetTotalRebillAmount( double a_fValue) {
			SetField( 8, a_fValue);
		}

		public double fReferred { get{ return fField( 9); } }
		public void SetReferred( double a_fValue) {
			SetField( 9, a_fValue);
		}

		/// <summary>
		/// Index 10, the last registered column. A column added to ClickbankMarketplace would need
		/// index 11 here.
		/// </summary>
		public string sCategory { get{ return sField( 10); } }
		public void SetCategory( string a_sValue) {
			SetField( 10, a_sValue);
		}

		/// <summary>
		/// Writes all eleven columns, index 0 included, in registration order. Six of the
		/// parameters are doubles in a row, so passing two of them in the wrong order still
		/// compiles and stores values in the wrong columns.
		/// </summary>
		public void Set( string a_sClickbankId, string a_sTitle, string a_sDescription, bool a_bHasRecurringProducts, double a_fGravity, double a_fEarnedPerSale, double a_fPercentPerSale, double a_fTotalEarningsPerSale, double a_fTotalRebillAmount, double a_fReferred, string a_sCategory) {
			SetClickbankId( a_sClickbankId);
			SetTitle( a_sTitle);
			SetDescription( a_sDescription);
			SetHasRecurringProducts( a_bHasRecurringProducts);
			SetGravity( a_fGravity);
			SetEarnedPerSale( a_fEarnedPerSale);
			SetPercentPerSale( a_fPercentPerSale);
			SetTotalEarningsPerSale( a_fTotalEarningsPerSale);
			SetTotalRebillAmount( a_fTotalRebillAmount);
			SetReferred( a_fReferred);
			SetCategory( a_sCategory);
		}
	} // class ClickbankMarketplaceRecord {} 

	}
