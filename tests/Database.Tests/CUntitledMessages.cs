using libSystem;

namespace Database.Tests
{
	/// <summary>
	/// The messages table described without titles, so that headings come from the column names.
	/// </summary>
	public class CUntitledMessages : CDbTableDefinition
	{
		public CDbFieldDefinition f_MsgId = new CDbFieldDefinition("msg_id", "MsgId", CDbFieldDefinition.EType.e_Int, 0, false, "", new CDbFieldFormat("right"), "messages.msg_id", true);
		public CDbFieldDefinition f_ReleaseTime = new CDbFieldDefinition("release_time", "ReleaseTime", CDbFieldDefinition.EType.e_DateTime, 0, true, "", new CDbFieldFormat(""), "messages.release_time", false);
		public CDbFieldDefinition f_Link = new CDbFieldDefinition("link", "Link", CDbFieldDefinition.EType.e_VarChar, 1024, true, "", new CDbFieldFormat(""), "messages.link", false);
		public CDbFieldDefinition f_Message = new CDbFieldDefinition("message", "Message", CDbFieldDefinition.EType.e_NVarChar, 0, true, "", new CDbFieldFormat(""), "messages.message", false);

		public CUntitledMessages() : base("messages")
		{
			RegisterField(f_MsgId);
			RegisterField(f_ReleaseTime);
			RegisterField(f_Link);
			RegisterField(f_Message);
		}
	}
}
