/*
 * Describes the calvolio database for the libSystem layer. CDbDef registers one definition object
 * per table. Each table class registers its columns and creates the record type for its rows. One
 * CDbDef is built by a static field and reached through CDbDef.oDef, which the recordset and
 * record classes use to find their tables and column names.
 */
using System;

using libSystem;


namespace DbCalvoLio
{
public class CDbDef : CDbDefinition
{
    /// <summary>
    /// Returns the one instance, so every caller shares the same table and field objects.
    /// </summary>
    public static CDbDef oDef { get { return m_oDBDef; } }

    public Messages t_Messages = new Messages();
    public Versions t_Versions = new Versions();
    public PluginNewsData t_PluginNewsData = new PluginNewsData();
    public ClickbankMarketplace t_ClickbankMarketplace = new ClickbankMarketplace();
    public ClickbankMarketplaceUpdate t_ClickbankMarketplaceUpdate = new ClickbankMarketplaceUpdate();
    public UserSponsoredAds t_UserSponsoredAds = new UserSponsoredAds();
    public Users t_Users = new Users();
    public VersionsEpk t_VersionsEpk = new VersionsEpk();

    /// <summary>
    /// Instance field initializers run before this body, so every t_ table already exists when it
    /// is registered.
    /// </summary>
    public CDbDef() : base("calvolio")
    {
			 RegisterTable(t_Messages);
			 RegisterTable(t_Versions);
			 RegisterTable(t_PluginNewsData);
			 RegisterTable(t_ClickbankMarketplace);
			 RegisterTable(t_ClickbankMarketplaceUpdate);
			 RegisterTable(t_UserSponsoredAds);
			 RegisterTable(t_Users);
			 RegisterTable(t_VersionsEpk);
    }

    /// <summary>
    /// Static field initializers run before any static member is used, so oDef does not return null
    /// to outside callers.
    /// </summary>
    private static CDbDef m_oDBDef = new CDbDef();
}

public class Messages : CDbTableDefinition
{
    /// <summary>
    /// Each column gives its SQL name, property name, type, size, a flag, label, format and
    /// table-qualified name. The fifth argument is false and the last one true only for the id
    /// column, both here and in Versions.
    /// </summary>
    public CDbFieldDefinition f_MsgId = new CDbFieldDefinition("msg_id","MsgId",CDbFieldDefinition.EType.e_Int,0 ,false,"Msg Id",new CDbFieldFormat(""),"messages.msg_id" , true);
    public CDbFieldDefinition f_ReleaseTime = new CDbFieldDefinition("release_time","ReleaseTime",CDbFieldDefinition.EType.e_DateTime,0 ,true,"Release Time",new CDbFieldFormat(""),"messages.release_time" , false);
    /// <summary>
    /// Text columns give a size, here -1 for message and comments and 1024 for links, while int,
    /// datetime and bit columns give 0.
    /// </summary>
    public CDbFieldDefinition f_Message = new CDbFieldDefinition("message","Message",CDbFieldDefinition.EType.e_VarChar,-1 ,true,"Message",new CDbFieldFormat(""),"messages.message" , false);
    public CDbFieldDefinition f_Link = new CDbFieldDefinition("link","Link",CDbFieldDefinition.EType.e_VarChar,1024 ,true,"Link",new CDbFieldFormat(""),"messages.link" , false);


    public Messages() : base("messages")
    {
        RegisterField(f_MsgId);
        RegisterField(f_ReleaseTime);
        RegisterField(f_Message);
        RegisterField(f_Link);
	}

    public override string sSelectFields() { return "*";}

    public override string sSelectFrom() { return "messages";}

    public override bool bEditable() { return true;}

    /// <summary>
    /// Returns a MessagesRecord tied to this definition, so rows of this table come back as that
    /// typed record.
    /// </summary>
    public override  CDbRecord oCreateRecord() { return new MessagesRecord(this);}
}

public class Versions : CDbTableDefinition
{
    public CDbFieldDefinition f_VersionId = new CDbFieldDefinition("version_id","VersionId",CDbFieldDefinition.EType.e_Int,0 ,false,"Version Id",new CDbFieldFormat(""),"versions.version_id" , true);
    public CDbFieldDefinition f_VersionCode = new CDbFieldDefinition("version_code","VersionCode",CDbFieldDefinition.EType.e_VarChar,50 ,true,"Version Code",new CDbFieldFormat(""),"versions.version_code" , false);
    public CDbFieldDefinition f_ReleaseDate = new CDbFieldDefinition("release_date","ReleaseDate",CDbFieldDefinition.EType.e_DateTime,0 ,true,"Release Date",new CDbFieldFormat(""),"versions.release_date" , false);
    public CDbFieldDefinition f_DownloadUrl = new CDbFieldDefinition("download_url","DownloadUrl",CDbFieldDefinition.EType.e_VarChar,1024 ,true,"Download Url",new CDbFieldFormat(""),"versions.download_url" , false);
    public CDbFieldDefinition f_Comments = new CDbFieldDefinition("comments","Comments",CDbFieldDefinition.EType.e_VarChar,-1 ,true,"Comments",new CDbFieldFormat(""),"versions.comments" , false);
    public CDbFieldDefinition f_Published = new CDbFieldDefinition("published","Published",CDbFieldDefinition.EType.e_Bit,0 ,true,"Published",new CDbFieldFormat(""),"versions.published" , false);
    /// <summary>
    /// Published and AutoUpdate are bit columns, and CdbVersions filters on both being 1.
    /// </summary>
    public CDbFieldDefinition f_AutoUpdate = new CDbFieldDefinition("auto_update","AutoUpdate",CDbFieldDefinition.EType.e_Bit,0 ,true,"Auto Update",new CDbFieldFormat(""),"versions.auto_update" , false);


    public Versions() : base("versions")
    {
        RegisterField(f_VersionId);
        RegisterField(f_VersionCode);
        RegisterField(f_ReleaseDate);
        RegisterField(f_DownloadUrl);
        RegisterField(f_Comments);
        RegisterField(f_Published);
        RegisterField(f_AutoUpdate);
	}

    public override string sSelectFields() { return "*";}

    public override string sSelectFrom() { return "versions";}

    public override bool bEditable() { return true;}

    /// <summary>
    /// Creating a VersionsRecord here is what allows CdbVersions.oRecord to cast each row to that
    /// type.
    /// </summary>
    public override  CDbRecord oCreateRecord() { return new VersionsRecord(this);}
}

}
