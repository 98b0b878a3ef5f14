/*
 * Holds one tracked link's id, display name, target and six statistics periods. Every period
 * starts as an all-zero unit, so totals and displays can read any period before real data arrives.
 */
namespace TalneBex
{
	public class CHopurlLink
	{
		public int							iUrlId				= 0;
		public string						sFriendlyName		= string.Empty;
		public libSystem.CUri				oLink				= null;
		/// <summary>
		/// The statistics unit is read-only, so a period is updated by assigning a new unit rather
		/// than by changing this one.
		/// </summary>
		public CHopurlStatiticsUnit			oToday				= new CHopurlStatiticsUnit( 0, 0, 0 );
		public CHopurlStatiticsUnit			oYesterday			= new CHopurlStatiticsUnit( 0, 0, 0 );
		public CHopurlStatiticsUnit			oWeekly				= new CHopurlStatiticsUnit( 0, 0, 0 );
		public CHopurlStatiticsUnit			oMonthly			= new CHopurlStatiticsUnit( 0, 0, 0 );
		public CHopurlStatiticsUnit			oYearly				= new CHopurlStatiticsUnit( 0, 0, 0 );
		public CHopurlStatiticsUnit			oTotal				= new CHopurlStatiticsUnit( 0, 0, 0 );

		public CHopurlLink(int a_iUrlId)
		{
			iUrlId				= a_iUrlId;
		}
	}
}
