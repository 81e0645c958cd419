#pragma warning disable 1591

using System;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PayexpDAL
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="BankAccount")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class BankAccount : EntityObject
                                     
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new BankAccount object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="bankName">Initial value of the BankName property.</param>
        /// <param name="accountNumber">Initial value of the AccountNumber property.</param>
        /// <param name="financialYearStart">Initial value of the FinancialYearStart property.</param>
        /// <param name="financialYearEnd">Initial value of the FinancialYearEnd property.</param>
        /// <param name="financialYearOpeningBalance">Initial value of the FinancialYearOpeningBalance property.</param>
        /// <param name="financialYearClosingBalance">Initial value of the FinancialYearClosingBalance property.</param>
        /// <param name="isBankAccountActive">Initial value of the IsBankAccountActive property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="createdDate">Initial value of the CreatedDate property.</param>
        /// <param name="createdBy">Initial value of the CreatedBy property.</param>
        /// <param name="updatedDate">Initial value of the UpdatedDate property.</param>
        /// <param name="updatedBy">Initial value of the UpdatedBy property.</param>
        public static BankAccount CreateBankAccount(global::System.Int32 id, global::System.String bankName, global::System.String accountNumber, global::System.Int32 financialYearStart, global::System.Int32 financialYearEnd, global::System.Decimal financialYearOpeningBalance, global::System.Decimal financialYearClosingBalance, global::System.Boolean isBankAccountActive, global::System.Boolean isActive, global::System.DateTime createdDate, global::System.String createdBy, global::System.DateTime updatedDate, global::System.String updatedBy)
        {
            BankAccount bankAccount = new BankAccount();
            bankAccount.Id = id;
            bankAccount.BankName = bankName;
            bankAccount.AccountNumber = accountNumber;
            bankAccount.FinancialYearStart = financialYearStart;
            bankAccount.FinancialYearEnd = financialYearEnd;
            bankAccount.FinancialYearOpeningBalance = financialYearOpeningBalance;
            bankAccount.FinancialYearClosingBalance = financialYearClosingBalance;
            bankAccount.IsBankAccountActive = isBankAccountActive;
            bankAccount.IsActive = isActive;
            bankAccount.CreatedDate = createdDate;
            bankAccount.CreatedBy = createdBy;
            bankAccount.UpdatedDate = updatedDate;
            bankAccount.UpdatedBy = updatedBy;
            return bankAccount;
        }

        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    IdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                    IdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void IdChanging(global::System.Int32 value);
        partial void IdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String BankName
        {
            get
            {
                return _BankName;
            }
            set
            {
                BankNameChanging(value);
                ReportPropertyChanging("BankName");
                _BankName = StructuralObject.SetValidValue(value, false, "BankName");
                ReportPropertyChanged("BankName");
                BankNameChanged();
            }
        }
        private global::System.String _BankName;
        partial void BankNameChanging(global::System.String value);
        partial void BankNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AccountNumber
        {
            get
            {
                return _AccountNumber;
            }
            set
            {
                AccountNumberChanging(value);
                ReportPropertyChanging("AccountNumber");
                _AccountNumber = StructuralObject.SetValidValue(value, false, "AccountNumber");
                ReportPropertyChanged("AccountNumber");
                AccountNumberChanged();
            }
        }
        private global::System.String _AccountNumber;
        partial void AccountNumberChanging(global::System.String value);
        partial void AccountNumberChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IFSCCode
        {
            get
            {
                return _IFSCCode;
            }
            set
            {
                IFSCCodeChanging(value);
                ReportPropertyChanging("IFSCCode");
                _IFSCCode = StructuralObject.SetValidValue(value, true, "IFSCCode");
                ReportPropertyChanged("IFSCCode");
                IFSCCodeChanged();
            }
        }
        private global::System.String _IFSCCode;
        partial void IFSCCodeChanging(global::System.String value);
        partial void IFSCCodeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MICRCode
        {
            get
            {
                return _MICRCode;
            }
            set
            {
                MICRCodeChanging(value);
                ReportPropertyChanging("MICRCode");
                _MICRCode = StructuralObject.SetValidValue(value, true, "MICRCode");
                ReportPropertyChanged("MICRCode");
                MICRCodeChanged();
            }
        }
        private global::System.String _MICRCode;
        partial void MICRCodeChanging(global::System.String value);
        partial void MICRCodeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FinancialYearStart
        {
            get
            {
                return _FinancialYearStart;
            }
            set
            {
                FinancialYearStartChanging(value);
                ReportPropertyChanging("FinancialYearStart");
                _FinancialYearStart = StructuralObject.SetValidValue(value, "FinancialYearStart");
                ReportPropertyChanged("FinancialYearStart");
                FinancialYearStartChanged();
            }
        }
        private global::System.Int32 _FinancialYearStart;
        partial void FinancialYearStartChanging(global::System.Int32 value);
        partial void FinancialYearStartChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FinancialYearEnd
        {
            get
            {
                return _FinancialYearEnd;
            }
            set
            {
                FinancialYearEndChanging(value);
                ReportPropertyChanging("FinancialYearEnd");
                _FinancialYearEnd = StructuralObject.SetValidValue(value, "FinancialYearEnd");
                ReportPropertyChanged("FinancialYearEnd");
                FinancialYearEndChanged();
            }
        }
        private global::System.Int32 _FinancialYearEnd;
        partial void FinancialYearEndChanging(global::System.Int32 value);
        partial void FinancialYearEndChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal FinancialYearOpeningBalance
        {
            get
            {
                return _FinancialYearOpeningBalance;
            }
            set
            {
                FinancialYearOpeningBalanceChanging(value);
                ReportPropertyChanging("FinancialYearOpeningBalance");
                _FinancialYearOpeningBalance = StructuralObject.SetValidValue(value, "FinancialYearOpeningBalance");
                ReportPropertyChanged("FinancialYearOpeningBalance");
                FinancialYearOpeningBalanceChanged();
            }
        }
        private global::System.Decimal _FinancialYearOpeningBalance;
        partial void FinancialYearOpeningBalanceChanging(global::System.Decimal value);
        partial void FinancialYearOpeningBalanceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal FinancialYearClosingBalance
        {
            get
            {
                return _FinancialYearClosingBalance;
            }
            set
            {
                FinancialYearClosingBalanceChanging(value);
                ReportPropertyChanging("FinancialYearClosingBalance");
                _FinancialYearClosingBalance = StructuralObject.SetValidValue(value, "FinancialYearClosingBalance");
                ReportPropertyChanged("FinancialYearClosingBalance");
                FinancialYearClosingBalanceChanged();
            }
        }
        private global::System.Decimal _FinancialYearClosingBalance;
        partial void FinancialYearClosingBalanceChanging(global::System.Decimal value);
        partial void FinancialYearClosingBalanceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastReconciliationActivityDate
        {
            get
            {
                return _LastReconciliationActivityDate;
            }
            set
            {
                LastReconciliationActivityDateChanging(value);
                ReportPropertyChanging("LastReconciliationActivityDate");
                _LastReconciliationActivityDate = StructuralObject.SetValidValue(value, "LastReconciliationActivityDate");
                ReportPropertyChanged("LastReconciliationActivityDate");
                LastReconciliationActivityDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastReconciliationActivityDate;
        partial void LastReconciliationActivityDateChanging(Nullable<global::System.DateTime> value);
        partial void LastReconciliationActivityDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LatestReconciledTransactionBankDate
        {
            get
            {
                return _LatestReconciledTransactionBankDate;
            }
            set
            {
                LatestReconciledTransactionBankDateChanging(value);
                ReportPropertyChanging("LatestReconciledTransactionBankDate");
                _LatestReconciledTransactionBankDate = StructuralObject.SetValidValue(value, "LatestReconciledTransactionBankDate");
                ReportPropertyChanged("LatestReconciledTransactionBankDate");
                LatestReconciledTransactionBankDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _LatestReconciledTransactionBankDate;
        partial void LatestReconciledTransactionBankDateChanging(Nullable<global::System.DateTime> value);
        partial void LatestReconciledTransactionBankDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NoOfUnreconciledExpenseTransactions
        {
            get
            {
                return _NoOfUnreconciledExpenseTransactions;
            }
            set
            {
                NoOfUnreconciledExpenseTransactionsChanging(value);
                ReportPropertyChanging("NoOfUnreconciledExpenseTransactions");
                _NoOfUnreconciledExpenseTransactions = StructuralObject.SetValidValue(value, "NoOfUnreconciledExpenseTransactions");
                ReportPropertyChanged("NoOfUnreconciledExpenseTransactions");
                NoOfUnreconciledExpenseTransactionsChanged();
            }
        }
        private Nullable<global::System.Int32> _NoOfUnreconciledExpenseTransactions;
        partial void NoOfUnreconciledExpenseTransactionsChanging(Nullable<global::System.Int32> value);
        partial void NoOfUnreconciledExpenseTransactionsChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NoOfUnreconciledIncomeTransactions
        {
            get
            {
                return _NoOfUnreconciledIncomeTransactions;
            }
            set
            {
                NoOfUnreconciledIncomeTransactionsChanging(value);
                ReportPropertyChanging("NoOfUnreconciledIncomeTransactions");
                _NoOfUnreconciledIncomeTransactions = StructuralObject.SetValidValue(value, "NoOfUnreconciledIncomeTransactions");
                ReportPropertyChanged("NoOfUnreconciledIncomeTransactions");
                NoOfUnreconciledIncomeTransactionsChanged();
            }
        }
        private Nullable<global::System.Int32> _NoOfUnreconciledIncomeTransactions;
        partial void NoOfUnreconciledIncomeTransactionsChanging(Nullable<global::System.Int32> value);
        partial void NoOfUnreconciledIncomeTransactionsChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsBankAccountActive
        {
            get
            {
                return _IsBankAccountActive;
            }
            set
            {
                IsBankAccountActiveChanging(value);
                ReportPropertyChanging("IsBankAccountActive");
                _IsBankAccountActive = StructuralObject.SetValidValue(value, "IsBankAccountActive");
                ReportPropertyChanged("IsBankAccountActive");
                IsBankAccountActiveChanged();
            }
        }
        private global::System.Boolean _IsBankAccountActive;
        partial void IsBankAccountActiveChanging(global::System.Boolean value);
        partial void IsBankAccountActiveChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                IsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value, "IsActive");
                ReportPropertyChanged("IsActive");
                IsActiveChanged();
            }
        }
        private global::System.Boolean _IsActive;
        partial void IsActiveChanging(global::System.Boolean value);
        partial void IsActiveChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                CreatedDateChanging(value);
                ReportPropertyChanging("CreatedDate");
                _CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                ReportPropertyChanged("CreatedDate");
                CreatedDateChanged();
            }
        }
        private global::System.DateTime _CreatedDate;
        partial void CreatedDateChanging(global::System.DateTime value);
        partial void CreatedDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                CreatedByChanging(value);
                ReportPropertyChanging("CreatedBy");
                _CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                ReportPropertyChanged("CreatedBy");
                CreatedByChanged();
            }
        }
        private global::System.String _CreatedBy;
        partial void CreatedByChanging(global::System.String value);
        partial void CreatedByChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return _UpdatedDate;
            }
            set
            {
                UpdatedDateChanging(value);
                ReportPropertyChanging("UpdatedDate");
                _UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                ReportPropertyChanged("UpdatedDate");
                UpdatedDateChanged();
            }
        }
        private global::System.DateTime _UpdatedDate;
        partial void UpdatedDateChanging(global::System.DateTime value);
        partial void UpdatedDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String UpdatedBy
        {
            get
            {
                return _UpdatedBy;
            }
            set
            {
                UpdatedByChanging(value);
                ReportPropertyChanging("UpdatedBy");
                _UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                ReportPropertyChanged("UpdatedBy");
                UpdatedByChanged();
            }
        }
        private global::System.String _UpdatedBy;
        partial void UpdatedByChanging(global::System.String value);
        partial void UpdatedByChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_TransactionMaster_BankAccounts", "TransactionMaster")]
        public EntityCollection<TransactionMaster> TransactionMasters
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TransactionMaster>("GalreLiaModel.FK_TransactionMaster_BankAccounts", "TransactionMaster");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TransactionMaster>("GalreLiaModel.FK_TransactionMaster_BankAccounts", "TransactionMaster", value);
                }
            }
        }

        #endregion


        #region NonTrackedExtensions
public decimal AvailableBalance {
	get;
	set;
}

public decimal ReonciledBalance {
	get;
	set;
}

public string BankDisplayName {
	get {
		if (SettingsAndStaticListLoader.StaticListMap.ContainsKey("bankname")) {
			var bankname = SettingsAndStaticListLoader.StaticListMap["bankname"].Where(t => t.ListItemCode.Equals(this.BankName)).FirstOrDefault();
			if (bankname != null)
				return bankname.ListItemValue;
			else
				return this.BankName;
		} else {
			return this.BankName;
		}
	}
}

public Nullable<DateTime> EarliestBankDateTimeInCurrentFY {
	get;
	set;
}

public Nullable<DateTime> LatestBankDateTimeInCurrentFY {
	get;
	set;
}
        #endregion
    }

    #endregion

    
}
