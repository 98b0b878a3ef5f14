/*
 * Typed accessors over a UserSponsoredAds record. Each column is read at a fixed position from 0
 * to 9 through the base iField, bField, sField and dField getters, and written with SetField at
 * that same position. The getters are read-only properties and writes go through separate Set
 * methods. Set fills all ten columns in position order in a single call.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using libSystem;

namespace DbCalvoLio
{
    public class UserSponsoredAdsRecord : CDbTableRecord
    {
        /// <summary>
        /// Binds the record to the shared UserSponsoredAds definition in CDbDef.oDef.
        /// </summary>
        public UserSponsoredAdsRecord() : base(DbCalvoLio.CDbDef.oDef.t_UserSponsoredAds)
        { 
        }

        /// <summary>
        /// Accepts another definition; the positional accessors then assume its columns come in the
        /// same order.
        /// </summary>
        public UserSponsoredAdsRecord(CDbTableDefinition a_oTableDefinition)
            : base(a_oTableDefinition)
        { 
        }

        /// <summary>
        /// Position 0 is the user id, which CdbUserSponsoredAdsRecord.IncrementClicks uses to
        /// choose the row it updates.
        /// </summary>
        public int iUserId
        {
          get { return iField(0); }
        }

        public void SetUserId(int a_iValue)
        {
            SetField(0, a_iValue);
        }

        public bool bAdEnabled
        {
          get { return bField(1); }
        }

        public void SetAdEnabled(bool a_bValue)
        {
            SetField(1, a_bValue);
        }

        public string sAdText
        {
          get { return sField(2); }
        }

        public void SetAdText(string a_sValue)
        {
            SetField(2, a_sValue);
        }

        public string sAdLink
        {
          get { return sField(3); }
        }

        public void SetAdLink(string a_sValue)
        {
            SetField(3, a_sValue);
        }

        public DateTime dTimeChanged
        {
          get { return dField(4); }
        }

        public void SetTimeChanged(DateTime a_dValue)
        {
            SetField(4, a_dValue);
        }

        /// <summary>
        /// Stores CUserSponsoredAd.AD_STATUS as a number: -1 rejected, 0 pending, 1 approved.
        /// </summary>
        public int iStatus
        {
          get { return iField(5); }
        }

        public void SetStatus(int a_iValue)
        {
            SetField(5, a_iValue);
        }

        public int iClicks
        {
          get { return iField(6); }
        }

        public void SetClicks(int a_iValue)
        {
            SetField(6, a_iValue);
        }

        public DateTime dLastClickTime
        {
          get { return dField(7); }
        }

        public void SetLastClickTime(DateTime a_dValue)
        {
            SetField(7, a_dValue);
        }

        /// <summary>
        /// CdbUserSponsoredAds adds the two credit tiers together to get an ad's click limit.
        /// </summary>
        public int iCreditTier1
        {
          get { return iField(8); }
        }

        public void SetCreditTier1(int a_iValue)
        {
            SetField(8, a_iValue);
        }

        public int iCreditTier2
        {
          get { return iField(9); }
        }

        public void SetCreditTier2(int a_iValue)
        {
            SetField(9, a_iValue);
        }

        public void Set(
        int a_iUserId
        , bool a_bAdEnabled
        , string a_sAdText
        , string a_sAdLink
        , DateTime a_dTimeChanged
        , int a_iStatus
        , int a_iClicks
        , DateTime a_dLastClickTime
        , int a_iCreditTier1
        , int a_iCreditTier2
        )
        {
            SetUserId (a_iUserId);
            SetAdEnabled (a_bAdEnabled);
            SetAdText (a_sAdText);
            SetAdLink (a_sAdLink);
            SetTimeChanged (a_dTimeChanged);
            SetStatus (a_iStatus);
            SetClicks (a_iClicks);
            SetLastClickTime (a_dLastClickTime);
            SetCreditTier1 (a_iCreditTier1);
            SetCreditTier2 (a_iCreditTier2);
        }
   }
}
