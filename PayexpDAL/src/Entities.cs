/*
 * Maps the GalreLiaModel tables of an income and expense ledger onto Entity Framework
 * ObjectContext entities: transactions with their cheques, petty cash withdrawals and the usages
 * drawn against them, saved history copies, heads in a ParentId tree, head defaults, approvers,
 * settings, sequence counters and desktop logins. Each mapped setter raises
 * ReportPropertyChanging, stores the value through StructuralObject.SetValidValue, then raises
 * ReportPropertyChanged, so the owning context records every change before SaveChanges. The
 * assembly-level EdmRelationship attributes declare the associations that navigation properties
 * reach through the RelationshipManager. NonTrackedExtensions members are neither mapped nor
 * tracked; only TransactionType.LoadParentHierarchyList queries the store.
 */
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "FK_TransactionMaster_BankAccounts", "BankAccount", RelationshipMultiplicity.ZeroOrOne, typeof(PayexpDAL.BankAccount), "TransactionMaster", RelationshipMultiplicity.Many, typeof(PayexpDAL.TransactionMaster), true)]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMaster", RelationshipMultiplicity.ZeroOrOne, typeof(PayexpDAL.TransactionMaster), "TransactionMasterChequeDetail", RelationshipMultiplicity.Many, typeof(PayexpDAL.TransactionMasterChequeDetail), true)]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "FK_PettyCash_TransactionMaster", "TransactionMaster", RelationshipMultiplicity.One, typeof(PayexpDAL.TransactionMaster), "PettyCash", RelationshipMultiplicity.Many, typeof(PayexpDAL.PettyCash), true)]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "FK_PettyCashUsage_PettyCash", "PettyCash", RelationshipMultiplicity.One, typeof(PayexpDAL.PettyCash), "PettyCashUsage", RelationshipMultiplicity.Many, typeof(PayexpDAL.PettyCashUsage), true)]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "FK_PettyCashUsage_TransactionMaster", "TransactionMaster", RelationshipMultiplicity.One, typeof(PayexpDAL.TransactionMaster), "PettyCashUsage", RelationshipMultiplicity.Many, typeof(PayexpDAL.PettyCashUsage), true)]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "FK_TransactionMasterChequeDetailsHistory_TransactionMasterHistory", "TransactionMasterHistory", RelationshipMultiplicity.One, typeof(PayexpDAL.TransactionMasterHistory), "TransactionMasterChequeDetailsHistory", RelationshipMultiplicity.Many, typeof(PayexpDAL.TransactionMasterChequeDetailsHistory), true)]
[assembly: EdmRelationshipAttribute("GalreLiaModel", "webpages_UsersInRoles", "webpages_Roles", RelationshipMultiplicity.Many, typeof(PayexpDAL.webpages_Roles), "UserProfile", RelationshipMultiplicity.Many, typeof(PayexpDAL.UserProfile))]

namespace PayexpDAL
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// One named setting. Only active rows are loaded into SettingsAndStaticListLoader.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="ApplicationSetting")]
    public partial class ApplicationSetting : EntityObject
    {
        /// <summary>
        /// EntityKeyProperty=true makes Id the entity key, so a context tracks at most one
        /// ApplicationSetting instance per Id. IsNullable=false here and on the other required
        /// members describes the column; for strings the setter enforces it when the value is
        /// assigned, for value types the type itself does.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                // Returns the backing field directly; reading a scalar property never touches the
                // context or the store.
                return this._Id;
            }
            set
            {
                // Compared first because Entity Framework refuses a change to the key of an entity
                // it tracks with a saved key: ReportPropertyChanging on a key member then throws
                // InvalidOperationException. Assigning the key the entity already has therefore
                // passes quietly, and only a real change reaches the notifications.
                if (this._Id != value)
                {
                    // Raised before the field is written so the change tracker can take the
                    // current value as the original one; raising it after the write would record
                    // the new value as the original.
                    this.ReportPropertyChanging("Id");
                    // For a value type SetValidValue returns its argument unchanged; there is no
                    // range check, so 0 or a negative id is stored as given.
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    // Marks Id modified in the entity's state entry and raises PropertyChanged for
                    // bound controls.
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Backing field; it is written only through the setter above, which is what keeps every
        /// change visible to the tracker.
        /// </summary>
        private int _Id;
        
        /// <summary>
        /// Required column. An empty string is accepted; only null is refused.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string SettingName
        {
            get
            {
                return this._SettingName;
            }
            set
            {
                // Non-key setters raise both notifications on every assignment with no equality
                // test, so writing back the same name still reaches the change tracker as a
                // change.
                this.ReportPropertyChanging("SettingName");
                // With isNullable false, SetValidValue throws ConstraintException on null.
                // ReportPropertyChanging has already been raised by then, and the field keeps its
                // old value.
                this._SettingName = StructuralObject.SetValidValue(value, false, "SettingName");
                this.ReportPropertyChanged("SettingName");
            }
        }
        private string _SettingName;
        
        /// <summary>
        /// Nullable column: a setting may exist with no value at all, which is a different state
        /// from an empty string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SettingValue
        {
            get
            {
                return this._SettingValue;
            }
            set
            {
                this.ReportPropertyChanging("SettingValue");
                // With isNullable true, null passes through SetValidValue and is stored as is.
                this._SettingValue = StructuralObject.SetValidValue(value, true, "SettingValue");
                this.ReportPropertyChanged("SettingValue");
            }
        }
        private string _SettingValue;
        
        /// <summary>
        /// A bool cannot be null, so a new ApplicationSetting starts with IsActive false and stays
        /// out of the active set until it is set to true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Required: assigning null throws ConstraintException. Any non-null text, empty included,
        /// is accepted; no format is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        /// <summary>
        /// Non-nullable DateTime: a new object holds DateTime.MinValue until a value is assigned,
        /// and SetValidValue passes any value through, that default included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
    }
    
    /// <summary>
    /// Lookup row named by the context only; the code reads no column but its key.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="ChangedField")]
    public partial class ChangedField : EntityObject
    {
        /// <summary>
        /// The only mapped member of ChangedField. A new instance has Id 0, and the guarded setter
        /// keeps an assignment of the same key from being reported as a key change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    }
    
    /// <summary>
    /// A person who approves expenses. DisplayName is built from the two name columns and is not
    /// stored.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="ExpenseApprover")]
    public partial class ExpenseApprover : EntityObject
    {
        /// <summary>
        /// Approver key. The ExpenseApproverIdList members elsewhere in this file refer to
        /// approvers by id as text, not through an association, so no navigation leads from a
        /// transaction or a head default to this entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Required: null throws ConstraintException in the setter below. Because DisplayName joins
        /// this with LastName, an empty FirstName gives a DisplayName that starts with the space.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                this.ReportPropertyChanging("FirstName");
                this._FirstName = StructuralObject.SetValidValue(value, false, "FirstName");
                this.ReportPropertyChanged("FirstName");
            }
        }
        private string _FirstName;
        
        /// <summary>
        /// Required like FirstName; an empty LastName leaves DisplayName ending in a space, as
        /// "First ".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                this.ReportPropertyChanging("LastName");
                this._LastName = StructuralObject.SetValidValue(value, false, "LastName");
                this.ReportPropertyChanged("LastName");
            }
        }
        private string _LastName;
        
        /// <summary>
        /// Stored flag; a new approver starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;

        #region NonTrackedExtensions
        /// <summary>
        /// Computed on every read and never stored: it has no EdmScalarProperty or DataMember, so
        /// it is not mapped, not tracked, not carried by DataContract serialization, and a LINQ to
        /// Entities query that filters or orders by it fails with NotSupportedException; such
        /// queries have to use FirstName and LastName.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Reads through the properties, so it reflects the latest assignment. FirstName
                // "First" and LastName "Last" give "First Last". On a new object whose names were
                // never set, C# concatenation turns the null fields into empty text and the result
                // is a single space.
                return this.FirstName + " " + this.LastName;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Lookup row named by the context only; the code reads no column but its key.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="FlatDetail")]
    public partial class FlatDetail : EntityObject
    {
        /// <summary>
        /// Only the key is mapped; a new instance carries Id 0 until it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    }
    
    /// <summary>
    /// Default values for one leaf head (TransactionTypeId). HierarchyIdList holds the ids of the
    /// head's ancestors, comma separated, and DisplayText their names joined with "-->".
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="HeadDefaultValue")]
    public partial class HeadDefaultValue : EntityObject
    {
        /// <summary>
        /// Key of the default row. Several members here mirror TransactionMaster ones
        /// (TransactionModeValue, Amount, Narration, ExpenseApproverIdList, and HierarchyIdList
        /// against HeadDetailsHierarchyIdList), but their nullability differs, so values copied
        /// across must meet the stricter side.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Plain int column: no association is declared for it, so there is no navigation to the
        /// TransactionType and nothing in this model ties it to an existing head. As a non-nullable
        /// int, a new default points at id 0 until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionTypeId
        {
            get
            {
                return this._TransactionTypeId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionTypeId");
                this._TransactionTypeId = StructuralObject.SetValidValue(value, "TransactionTypeId");
                this.ReportPropertyChanged("TransactionTypeId");
            }
        }
        private int _TransactionTypeId;
        
        /// <summary>
        /// Nullable here, but TransactionMaster.TransactionModeValue is required: copying a null
        /// default mode straight into a transaction throws ConstraintException in that setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TransactionModeValue
        {
            get
            {
                return this._TransactionModeValue;
            }
            set
            {
                this.ReportPropertyChanging("TransactionModeValue");
                this._TransactionModeValue = StructuralObject.SetValidValue(value, true, "TransactionModeValue");
                this.ReportPropertyChanged("TransactionModeValue");
            }
        }
        private string _TransactionModeValue;
        
        /// <summary>
        /// Nullable bank name text. It is not a BankAccountsId and takes no part in the BankAccount
        /// association.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string BankName
        {
            get
            {
                return this._BankName;
            }
            set
            {
                this.ReportPropertyChanging("BankName");
                this._BankName = StructuralObject.SetValidValue(value, true, "BankName");
                this.ReportPropertyChanged("BankName");
            }
        }
        private string _BankName;
        
        /// <summary>
        /// Required decimal, so a default amount keeps exact fractions (12.50 stays 12.50); a new
        /// default starts at 0, and no sign or range check is made here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this.ReportPropertyChanging("Amount");
                this._Amount = StructuralObject.SetValidValue(value, "Amount");
                this.ReportPropertyChanged("Amount");
            }
        }
        private decimal _Amount;
        
        /// <summary>
        /// Nullable; null and empty text are both accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Narration
        {
            get
            {
                return this._Narration;
            }
            set
            {
                this.ReportPropertyChanging("Narration");
                this._Narration = StructuralObject.SetValidValue(value, true, "Narration");
                this.ReportPropertyChanged("Narration");
            }
        }
        private string _Narration;
        
        /// <summary>
        /// Stored flag; a new default starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsAutoApproved
        {
            get
            {
                return this._IsAutoApproved;
            }
            set
            {
                this.ReportPropertyChanging("IsAutoApproved");
                this._IsAutoApproved = StructuralObject.SetValidValue(value, "IsAutoApproved");
                this.ReportPropertyChanged("IsAutoApproved");
            }
        }
        private bool _IsAutoApproved;
        
        /// <summary>
        /// Approver ids kept as one text value rather than as an association to ExpenseApprover, so
        /// the model does not guarantee that each listed id exists. Nullable: a default may name no
        /// approvers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExpenseApproverIdList
        {
            get
            {
                return this._ExpenseApproverIdList;
            }
            set
            {
                this.ReportPropertyChanging("ExpenseApproverIdList");
                this._ExpenseApproverIdList = StructuralObject.SetValidValue(value, true, "ExpenseApproverIdList");
                this.ReportPropertyChanged("ExpenseApproverIdList");
            }
        }
        private string _ExpenseApproverIdList;
        
        /// <summary>
        /// Nullable here, while TransactionMaster.HeadDetailsHierarchyIdList is required, so a null
        /// value copied across throws ConstraintException there. Nothing in this class recomputes
        /// it from TransactionType.ParentId; it holds whatever was last assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string HierarchyIdList
        {
            get
            {
                return this._HierarchyIdList;
            }
            set
            {
                this.ReportPropertyChanging("HierarchyIdList");
                this._HierarchyIdList = StructuralObject.SetValidValue(value, true, "HierarchyIdList");
                this.ReportPropertyChanged("HierarchyIdList");
            }
        }
        private string _HierarchyIdList;
        
        /// <summary>
        /// Stored text, not computed: renaming a head through TransactionType.Name does not alter
        /// it through this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DisplayText
        {
            get
            {
                return this._DisplayText;
            }
            set
            {
                this.ReportPropertyChanging("DisplayText");
                this._DisplayText = StructuralObject.SetValidValue(value, true, "DisplayText");
                this.ReportPropertyChanged("DisplayText");
            }
        }
        private string _DisplayText;
        
        /// <summary>
        /// Stored flag; a new default starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Required audit text; null throws ConstraintException, empty passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
        /// <summary>
        /// Required; a new instance holds DateTime.MinValue until assigned, and SetValidValue does
        /// not replace it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this.ReportPropertyChanging("CreatedDate");
                this._CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                this.ReportPropertyChanged("CreatedDate");
            }
        }
        private global::System.DateTime _CreatedDate;
        
        /// <summary>
        /// Required like CreatedBy and set independently of it; nothing here copies one into the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        /// <summary>
        /// Non-nullable like CreatedDate; the setter does not stamp the current time, so the caller
        /// supplies it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
    }
    
    /// <summary>
    /// Lookup row named by the context only; the code reads no column but its key.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="MemberBasic")]
    public partial class MemberBasic : EntityObject
    {
        /// <summary>
        /// Only the key is mapped; the guarded setter lets a tracked instance be assigned its own
        /// Id without error.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    }
    
    /// <summary>
    /// Login of the desktop program. The password is stored as the caller encoded it.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="PayexpThickClientUser")]
    public partial class PayexpThickClientUser : EntityObject
    {
        /// <summary>
        /// Login key. UserName is not the key, and this class expresses no uniqueness rule on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Required; null throws ConstraintException, empty passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this.ReportPropertyChanging("UserName");
                this._UserName = StructuralObject.SetValidValue(value, false, "UserName");
                this.ReportPropertyChanged("UserName");
            }
        }
        private string _UserName;
        
        /// <summary>
        /// Required string. SetValidValue refuses only null; no length or form is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                this._Password = StructuralObject.SetValidValue(value, false, "Password");
                this.ReportPropertyChanged("Password");
            }
        }
        private string _Password;
    }
    
    /// <summary>
    /// Cash withdrawn from the bank by one petty cash withdrawal transaction (TransactionMasterId).
    /// BalanceAmount is what is left after the usages drawn against it.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="PettyCash")]
    public partial class PettyCash : EntityObject
    {
        /// <summary>
        /// Withdrawal key; PettyCashUsage.PettyCashId refers to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Foreign key of FK_PettyCash_TransactionMaster. That association gives the
        /// TransactionMaster end multiplicity One, which is why this is a non-nullable int: every
        /// withdrawal belongs to exactly one transaction, while one transaction may own many
        /// withdrawals through TransactionMaster.PettyCashes. PettyCash declares no navigation
        /// back, so this id is the only way from a withdrawal to its transaction.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionMasterId
        {
            get
            {
                return this._TransactionMasterId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterId");
                this._TransactionMasterId = StructuralObject.SetValidValue(value, "TransactionMasterId");
                this.ReportPropertyChanged("TransactionMasterId");
            }
        }
        private int _TransactionMasterId;
        
        /// <summary>
        /// Required decimal withdrawn amount; a new withdrawal starts at 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this.ReportPropertyChanging("Amount");
                this._Amount = StructuralObject.SetValidValue(value, "Amount");
                this.ReportPropertyChanged("Amount");
            }
        }
        private decimal _Amount;
        
        /// <summary>
        /// Stored, not derived: nothing in this class subtracts the UsedUpAmount of PettyCashUsages
        /// from Amount, so code that adds or changes a usage has to update this as well. Amount
        /// 5000 with usages of 1200 and 800 corresponds to a balance of 3000.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal BalanceAmount
        {
            get
            {
                return this._BalanceAmount;
            }
            set
            {
                this.ReportPropertyChanging("BalanceAmount");
                this._BalanceAmount = StructuralObject.SetValidValue(value, "BalanceAmount");
                this.ReportPropertyChanged("BalanceAmount");
            }
        }
        private decimal _BalanceAmount;
        
        /// <summary>
        /// Required; a new object holds DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DateWithdrawnFromBank
        {
            get
            {
                return this._DateWithdrawnFromBank;
            }
            set
            {
                this.ReportPropertyChanging("DateWithdrawnFromBank");
                this._DateWithdrawnFromBank = StructuralObject.SetValidValue(value, "DateWithdrawnFromBank");
                this.ReportPropertyChanged("DateWithdrawnFromBank");
            }
        }
        private global::System.DateTime _DateWithdrawnFromBank;
        
        /// <summary>
        /// Nullable: null means no used-up date is recorded. A Nullable&lt;DateTime&gt; passes
        /// through SetValidValue as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> UsedUpDate
        {
            get
            {
                return this._UsedUpDate;
            }
            set
            {
                this.ReportPropertyChanging("UsedUpDate");
                this._UsedUpDate = StructuralObject.SetValidValue(value, "UsedUpDate");
                this.ReportPropertyChanged("UsedUpDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _UsedUpDate;
        
        /// <summary>
        /// Nullable free text; null and empty are both accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Narration
        {
            get
            {
                return this._Narration;
            }
            set
            {
                this.ReportPropertyChanging("Narration");
                this._Narration = StructuralObject.SetValidValue(value, true, "Narration");
                this.ReportPropertyChanged("Narration");
            }
        }
        private string _Narration;
        
        /// <summary>
        /// Stored flag; a new withdrawal starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Required audit text; null throws ConstraintException in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this.ReportPropertyChanging("CreatedDate");
                this._CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                this.ReportPropertyChanged("CreatedDate");
            }
        }
        private global::System.DateTime _CreatedDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
        
        /// <summary>
        /// Many side of FK_PettyCashUsage_PettyCash: the usages drawn against this withdrawal.
        /// XmlIgnore and SoapIgnore keep it out of XML and SOAP serialization, while DataMember
        /// lets DataContract serialization carry it; with IsReference=true a usage reachable from
        /// both its PettyCash and its TransactionMaster is written once and referenced the second
        /// time.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_PettyCashUsage_PettyCash", "PettyCashUsage")]
        public EntityCollection<PettyCashUsage> PettyCashUsages
        {
            get
            {
                // The RelationshipManager hands back the collection it keeps for this end. It
                // holds only usages loaded into or added through the context, so on a freshly
                // queried withdrawal it may be empty until loaded with Load, or with Include in
                // the query.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<PettyCashUsage>("GalreLiaModel.FK_PettyCashUsage_PettyCash", "PettyCashUsage");
            }
            set
            {
                // A null assignment is ignored, so setting this to null neither clears nor
                // detaches the usages; removing one means removing it from the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<PettyCashUsage>("GalreLiaModel.FK_PettyCashUsage_PettyCash", "PettyCashUsage", value);
                }
            }
        }
    }
    
    /// <summary>
    /// The part of one petty cash withdrawal (PettyCashId) used up by one cash expense
    /// (TransactionMasterId).
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="PettyCashUsage")]
    public partial class PettyCashUsage : EntityObject
    {
        /// <summary>
        /// Usage key; one row per pairing of a withdrawal with an expense.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Foreign key of FK_PettyCashUsage_PettyCash with a One end, hence non-nullable: every
        /// usage draws on exactly one withdrawal.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int PettyCashId
        {
            get
            {
                return this._PettyCashId;
            }
            set
            {
                this.ReportPropertyChanging("PettyCashId");
                this._PettyCashId = StructuralObject.SetValidValue(value, "PettyCashId");
                this.ReportPropertyChanged("PettyCashId");
            }
        }
        private int _PettyCashId;
        
        /// <summary>
        /// Foreign key of FK_PettyCashUsage_TransactionMaster, also One: every usage belongs to
        /// exactly one expense. An expense of 1500 covered as 1000 from one withdrawal and 500 from
        /// another is two usage rows, each with its own PettyCashId and the same
        /// TransactionMasterId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionMasterId
        {
            get
            {
                return this._TransactionMasterId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterId");
                this._TransactionMasterId = StructuralObject.SetValidValue(value, "TransactionMasterId");
                this.ReportPropertyChanged("TransactionMasterId");
            }
        }
        private int _TransactionMasterId;
        
        /// <summary>
        /// Required decimal; the usages of one withdrawal are not summed or capped here against
        /// PettyCash.Amount or BalanceAmount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal UsedUpAmount
        {
            get
            {
                return this._UsedUpAmount;
            }
            set
            {
                this.ReportPropertyChanging("UsedUpAmount");
                this._UsedUpAmount = StructuralObject.SetValidValue(value, "UsedUpAmount");
                this.ReportPropertyChanged("UsedUpAmount");
            }
        }
        private decimal _UsedUpAmount;
        
        /// <summary>
        /// Stored flag; a new usage starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Required audit text; null throws ConstraintException, empty passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
        /// <summary>
        /// Required; DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this.ReportPropertyChanging("CreatedDate");
                this._CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                this.ReportPropertyChanged("CreatedDate");
            }
        }
        private global::System.DateTime _CreatedDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
    }
    
    /// <summary>
    /// The last voucher and receipt numbers given out in one financial year.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="SequenceNumber")]
    public partial class SequenceNumber : EntityObject
    {
        /// <summary>
        /// Row key. The financial year is given by FinancialYearStart and FinancialYearEnd, not by
        /// Id, and nothing in this class prevents two rows for the same year.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Required int, not a DateTime; this class checks no relation between start and end.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int FinancialYearStart
        {
            get
            {
                return this._FinancialYearStart;
            }
            set
            {
                this.ReportPropertyChanging("FinancialYearStart");
                this._FinancialYearStart = StructuralObject.SetValidValue(value, "FinancialYearStart");
                this.ReportPropertyChanged("FinancialYearStart");
            }
        }
        private int _FinancialYearStart;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int FinancialYearEnd
        {
            get
            {
                return this._FinancialYearEnd;
            }
            set
            {
                this.ReportPropertyChanging("FinancialYearEnd");
                this._FinancialYearEnd = StructuralObject.SetValidValue(value, "FinancialYearEnd");
                this.ReportPropertyChanged("FinancialYearEnd");
            }
        }
        private int _FinancialYearEnd;
        
        /// <summary>
        /// Non-nullable, so a new row starts at 0. Voucher and receipt numbers are counted in two
        /// separate columns of the same row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int LastKnownVoucherNumber
        {
            get
            {
                return this._LastKnownVoucherNumber;
            }
            set
            {
                this.ReportPropertyChanging("LastKnownVoucherNumber");
                this._LastKnownVoucherNumber = StructuralObject.SetValidValue(value, "LastKnownVoucherNumber");
                this.ReportPropertyChanged("LastKnownVoucherNumber");
            }
        }
        private int _LastKnownVoucherNumber;
        
        /// <summary>
        /// Separate counter from LastKnownVoucherNumber; a new row starts at 0 here as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int LastKnownReceiptNumber
        {
            get
            {
                return this._LastKnownReceiptNumber;
            }
            set
            {
                this.ReportPropertyChanging("LastKnownReceiptNumber");
                this._LastKnownReceiptNumber = StructuralObject.SetValidValue(value, "LastKnownReceiptNumber");
                this.ReportPropertyChanged("LastKnownReceiptNumber");
            }
        }
        private int _LastKnownReceiptNumber;
    }
    
    /// <summary>
    /// One income or expense entry. Head is a "head" static list code and TransactionModeValue a
    /// "transactionmode" code. BankDate is set once the entry is reconciled with the bank.
    /// RollOverAmount and CurrentBalance are computed for display and are not stored.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="TransactionMaster")]
    public partial class TransactionMaster : EntityObject
    {
        /// <summary>
        /// Transaction key. It is the target of PettyCash.TransactionMasterId,
        /// PettyCashUsage.TransactionMasterId and
        /// TransactionMasterChequeDetail.TransactionMasterId;
        /// TransactionMasterHistory.TransactionMasterId also holds it, though as a plain column
        /// without an association.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Stored flag; a new transaction starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Foreign key of FK_TransactionMaster_BankAccounts. The BankAccount end is ZeroOrOne, so
        /// the id is nullable and null means no bank account is linked. No BankAccount navigation
        /// property is declared on this class, so only the id is reachable from here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> BankAccountsId
        {
            get
            {
                return this._BankAccountsId;
            }
            set
            {
                this.ReportPropertyChanging("BankAccountsId");
                this._BankAccountsId = StructuralObject.SetValidValue(value, "BankAccountsId");
                this.ReportPropertyChanged("BankAccountsId");
            }
        }
        private global::System.Nullable<int> _BankAccountsId;
        
        /// <summary>
        /// Nullable and independent of TransactionDate; this class enforces no order between the
        /// two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> BankDate
        {
            get
            {
                return this._BankDate;
            }
            set
            {
                this.ReportPropertyChanging("BankDate");
                this._BankDate = StructuralObject.SetValidValue(value, "BankDate");
                this.ReportPropertyChanged("BankDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _BankDate;
        
        /// <summary>
        /// Required; null throws ConstraintException. The code text is not checked against the
        /// static list here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Head
        {
            get
            {
                return this._Head;
            }
            set
            {
                this.ReportPropertyChanging("Head");
                this._Head = StructuralObject.SetValidValue(value, false, "Head");
                this.ReportPropertyChanged("Head");
            }
        }
        private string _Head;
        
        /// <summary>
        /// Required on the transaction, so the mode has to be known when assigned; null throws
        /// ConstraintException, unlike on HeadDefaultValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string TransactionModeValue
        {
            get
            {
                return this._TransactionModeValue;
            }
            set
            {
                this.ReportPropertyChanging("TransactionModeValue");
                this._TransactionModeValue = StructuralObject.SetValidValue(value, false, "TransactionModeValue");
                this.ReportPropertyChanged("TransactionModeValue");
            }
        }
        private string _TransactionModeValue;
        
        /// <summary>
        /// Required DateTime; a new transaction holds DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime TransactionDate
        {
            get
            {
                return this._TransactionDate;
            }
            set
            {
                this.ReportPropertyChanging("TransactionDate");
                this._TransactionDate = StructuralObject.SetValidValue(value, "TransactionDate");
                this.ReportPropertyChanged("TransactionDate");
            }
        }
        private global::System.DateTime _TransactionDate;
        
        /// <summary>
        /// Required decimal with no sign check here. The amounts in TransactionMasterChequeDetails
        /// are not summed against it in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TransactionAmount
        {
            get
            {
                return this._TransactionAmount;
            }
            set
            {
                this.ReportPropertyChanging("TransactionAmount");
                this._TransactionAmount = StructuralObject.SetValidValue(value, "TransactionAmount");
                this.ReportPropertyChanged("TransactionAmount");
            }
        }
        private decimal _TransactionAmount;
        
        /// <summary>
        /// Nullable free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Narration
        {
            get
            {
                return this._Narration;
            }
            set
            {
                this.ReportPropertyChanging("Narration");
                this._Narration = StructuralObject.SetValidValue(value, true, "Narration");
                this.ReportPropertyChanged("Narration");
            }
        }
        private string _Narration;
        
        /// <summary>
        /// Required, unlike HeadDefaultValue.HierarchyIdList: assigning null throws
        /// ConstraintException, while empty text passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HeadDetailsHierarchyIdList
        {
            get
            {
                return this._HeadDetailsHierarchyIdList;
            }
            set
            {
                this.ReportPropertyChanging("HeadDetailsHierarchyIdList");
                this._HeadDetailsHierarchyIdList = StructuralObject.SetValidValue(value, false, "HeadDetailsHierarchyIdList");
                this.ReportPropertyChanged("HeadDetailsHierarchyIdList");
            }
        }
        private string _HeadDetailsHierarchyIdList;
        
        /// <summary>
        /// Required int naming the leaf head; a plain column with no association to
        /// TransactionType, so there is no navigation to the head and no check here that it exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int HeadDetailsLeafId
        {
            get
            {
                return this._HeadDetailsLeafId;
            }
            set
            {
                this.ReportPropertyChanging("HeadDetailsLeafId");
                this._HeadDetailsLeafId = StructuralObject.SetValidValue(value, "HeadDetailsLeafId");
                this.ReportPropertyChanged("HeadDetailsLeafId");
            }
        }
        private int _HeadDetailsLeafId;
        
        /// <summary>
        /// Approver ids as nullable text, not an association to ExpenseApprover.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExpenseApproverIdList
        {
            get
            {
                return this._ExpenseApproverIdList;
            }
            set
            {
                this.ReportPropertyChanging("ExpenseApproverIdList");
                this._ExpenseApproverIdList = StructuralObject.SetValidValue(value, true, "ExpenseApproverIdList");
                this.ReportPropertyChanged("ExpenseApproverIdList");
            }
        }
        private string _ExpenseApproverIdList;
        
        /// <summary>
        /// Nullable text of withdrawal ids, kept apart from the PettyCashUsages association;
        /// nothing in this class keeps the two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PettyCashIdList
        {
            get
            {
                return this._PettyCashIdList;
            }
            set
            {
                this.ReportPropertyChanging("PettyCashIdList");
                this._PettyCashIdList = StructuralObject.SetValidValue(value, true, "PettyCashIdList");
                this.ReportPropertyChanged("PettyCashIdList");
            }
        }
        private string _PettyCashIdList;
        
        /// <summary>
        /// Nullable: null means no voucher or receipt number is recorded. A plain column, with no
        /// link to SequenceNumber in this model.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> VoucherReceiptNumber
        {
            get
            {
                return this._VoucherReceiptNumber;
            }
            set
            {
                this.ReportPropertyChanging("VoucherReceiptNumber");
                this._VoucherReceiptNumber = StructuralObject.SetValidValue(value, "VoucherReceiptNumber");
                this.ReportPropertyChanged("VoucherReceiptNumber");
            }
        }
        private global::System.Nullable<int> _VoucherReceiptNumber;
        
        /// <summary>
        /// Nullable text stored beside the number; the two are not combined anywhere in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VoucherReceiptPrefix
        {
            get
            {
                return this._VoucherReceiptPrefix;
            }
            set
            {
                this.ReportPropertyChanging("VoucherReceiptPrefix");
                this._VoucherReceiptPrefix = StructuralObject.SetValidValue(value, true, "VoucherReceiptPrefix");
                this.ReportPropertyChanged("VoucherReceiptPrefix");
            }
        }
        private string _VoucherReceiptPrefix;
        
        /// <summary>
        /// Nullable; null means no print time is recorded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VoucherReceiptPrintedOn
        {
            get
            {
                return this._VoucherReceiptPrintedOn;
            }
            set
            {
                this.ReportPropertyChanging("VoucherReceiptPrintedOn");
                this._VoucherReceiptPrintedOn = StructuralObject.SetValidValue(value, "VoucherReceiptPrintedOn");
                this.ReportPropertyChanged("VoucherReceiptPrintedOn");
            }
        }
        private global::System.Nullable<global::System.DateTime> _VoucherReceiptPrintedOn;
        
        /// <summary>
        /// Text rather than a number, so leading zeros and letters in a bill number are kept as
        /// typed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string InvoiceOrBillNumber
        {
            get
            {
                return this._InvoiceOrBillNumber;
            }
            set
            {
                this.ReportPropertyChanging("InvoiceOrBillNumber");
                this._InvoiceOrBillNumber = StructuralObject.SetValidValue(value, true, "InvoiceOrBillNumber");
                this.ReportPropertyChanged("InvoiceOrBillNumber");
            }
        }
        private string _InvoiceOrBillNumber;
        
        /// <summary>
        /// Text like InvoiceOrBillNumber, so a purchase order number is kept exactly as typed;
        /// nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PONumber
        {
            get
            {
                return this._PONumber;
            }
            set
            {
                this.ReportPropertyChanging("PONumber");
                this._PONumber = StructuralObject.SetValidValue(value, true, "PONumber");
                this.ReportPropertyChanged("PONumber");
            }
        }
        private string _PONumber;
        
        /// <summary>
        /// Required audit text; null throws ConstraintException, empty passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
        /// <summary>
        /// Required; DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this.ReportPropertyChanging("CreatedDate");
                this._CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                this.ReportPropertyChanged("CreatedDate");
            }
        }
        private global::System.DateTime _CreatedDate;
        
        /// <summary>
        /// Required; set independently of CreatedBy.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        /// <summary>
        /// Required; the setter stamps no time of its own, so the caller supplies it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
        
        /// <summary>
        /// Many side of FK_TransactionMasterChequeDetails_TransactionMaster: the cheques of this
        /// transaction. The transaction end is ZeroOrOne, so cheque rows can exist with no
        /// transaction and then appear in no transaction's collection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMasterChequeDetail")]
        public EntityCollection<TransactionMasterChequeDetail> TransactionMasterChequeDetails
        {
            get
            {
                // Returns the RelationshipManager's collection for this end; it holds only cheques
                // loaded into or added through the context, so it may read empty until loaded.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<TransactionMasterChequeDetail>("GalreLiaModel.FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMasterChequeDetail");
            }
            set
            {
                // A null assignment is ignored and leaves the existing collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<TransactionMasterChequeDetail>("GalreLiaModel.FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMasterChequeDetail", value);
                }
            }
        }
        
        /// <summary>
        /// Many side of FK_PettyCash_TransactionMaster: the withdrawals whose TransactionMasterId
        /// is this transaction's Id. As with the other collections, null assignments are ignored.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_PettyCash_TransactionMaster", "PettyCash")]
        public EntityCollection<PettyCash> PettyCashes
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<PettyCash>("GalreLiaModel.FK_PettyCash_TransactionMaster", "PettyCash");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<PettyCash>("GalreLiaModel.FK_PettyCash_TransactionMaster", "PettyCash", value);
                }
            }
        }
        
        /// <summary>
        /// Many side of FK_PettyCashUsage_TransactionMaster: the usages in which this transaction
        /// is the expense, as opposed to PettyCashes, which are the withdrawals it made.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_PettyCashUsage_TransactionMaster", "PettyCashUsage")]
        public EntityCollection<PettyCashUsage> PettyCashUsages
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<PettyCashUsage>("GalreLiaModel.FK_PettyCashUsage_TransactionMaster", "PettyCashUsage");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<PettyCashUsage>("GalreLiaModel.FK_PettyCashUsage_TransactionMaster", "PettyCashUsage", value);
                }
            }
        }

        #region NonTrackedExtensions
        /// <summary>
        /// Plain auto-property: no notification is raised, so setting it never marks the entity
        /// modified and it is never saved; lacking DataMember, DataContract serialization drops it.
        /// On a tracked instance a value set here stays for as long as the context hands back that
        /// same instance.
        /// </summary>
        public decimal RollOverAmount { get; set; }

        /// <summary>
        /// Follows the same non-tracked rules as RollOverAmount. Every materialized transaction
        /// starts with 0, so a zero balance cannot be told apart from one never computed.
        /// </summary>
        public decimal CurrentBalance { get; set; }
        #endregion
    }
    
    /// <summary>
    /// A cheque of one transaction. FileContent and FileContentChanged carry a scanned
    /// image to be written to disk and are not stored.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="TransactionMasterChequeDetail")]
    public partial class TransactionMasterChequeDetail : EntityObject
    {
        /// <summary>
        /// Cheque key; TransactionMasterChequeDetailsHistory.TransactionMasterChequeDetailsId holds
        /// it as a plain column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Foreign key of FK_TransactionMasterChequeDetails_TransactionMaster; nullable because the
        /// transaction end is ZeroOrOne. It and the TransactionMaster reference below describe the
        /// same link, and as a foreign key association the context keeps the two in agreement on a
        /// tracked entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> TransactionMasterId
        {
            get
            {
                return this._TransactionMasterId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterId");
                this._TransactionMasterId = StructuralObject.SetValidValue(value, "TransactionMasterId");
                this.ReportPropertyChanged("TransactionMasterId");
            }
        }
        private global::System.Nullable<int> _TransactionMasterId;
        
        /// <summary>
        /// Stored flag; a new cheque starts false, being a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Required decimal; a new cheque starts at 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ChequeAmount
        {
            get
            {
                return this._ChequeAmount;
            }
            set
            {
                this.ReportPropertyChanging("ChequeAmount");
                this._ChequeAmount = StructuralObject.SetValidValue(value, "ChequeAmount");
                this.ReportPropertyChanged("ChequeAmount");
            }
        }
        private decimal _ChequeAmount;
        
        /// <summary>
        /// Nullable; null means no cheque date is recorded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ChequeDate
        {
            get
            {
                return this._ChequeDate;
            }
            set
            {
                this.ReportPropertyChanging("ChequeDate");
                this._ChequeDate = StructuralObject.SetValidValue(value, "ChequeDate");
                this.ReportPropertyChanged("ChequeDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _ChequeDate;
        
        /// <summary>
        /// Nullable bank name text; not tied to the BankAccount association.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ChequeDrawnOnBank
        {
            get
            {
                return this._ChequeDrawnOnBank;
            }
            set
            {
                this.ReportPropertyChanging("ChequeDrawnOnBank");
                this._ChequeDrawnOnBank = StructuralObject.SetValidValue(value, true, "ChequeDrawnOnBank");
                this.ReportPropertyChanged("ChequeDrawnOnBank");
            }
        }
        private string _ChequeDrawnOnBank;
        
        /// <summary>
        /// Nullable int, so a cheque number is held without leading zeros: a cheque printed 000123
        /// is kept as 123, and a number beyond int.MaxValue cannot be held.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> ChequeNumber
        {
            get
            {
                return this._ChequeNumber;
            }
            set
            {
                this.ReportPropertyChanging("ChequeNumber");
                this._ChequeNumber = StructuralObject.SetValidValue(value, "ChequeNumber");
                this.ReportPropertyChanged("ChequeNumber");
            }
        }
        private global::System.Nullable<int> _ChequeNumber;
        
        /// <summary>
        /// Nullable free text; no set of allowed statuses is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ChequeStatus
        {
            get
            {
                return this._ChequeStatus;
            }
            set
            {
                this.ReportPropertyChanging("ChequeStatus");
                this._ChequeStatus = StructuralObject.SetValidValue(value, true, "ChequeStatus");
                this.ReportPropertyChanged("ChequeStatus");
            }
        }
        private string _ChequeStatus;
        
        /// <summary>
        /// Nullable free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Narration
        {
            get
            {
                return this._Narration;
            }
            set
            {
                this.ReportPropertyChanging("Narration");
                this._Narration = StructuralObject.SetValidValue(value, true, "Narration");
                this.ReportPropertyChanged("Narration");
            }
        }
        private string _Narration;
        
        /// <summary>
        /// Only the path text is stored; the image bytes in FileContent are not mapped, so they
        /// never reach the database through this entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ScannedChequeImagePath
        {
            get
            {
                return this._ScannedChequeImagePath;
            }
            set
            {
                this.ReportPropertyChanging("ScannedChequeImagePath");
                this._ScannedChequeImagePath = StructuralObject.SetValidValue(value, true, "ScannedChequeImagePath");
                this.ReportPropertyChanged("ScannedChequeImagePath");
            }
        }
        private string _ScannedChequeImagePath;
        
        /// <summary>
        /// Required. This class has UpdatedBy and UpdatedDate but no CreatedBy or CreatedDate,
        /// unlike its history copy.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        /// <summary>
        /// Required; DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
        
        /// <summary>
        /// Single-valued navigation to the owning transaction, read and written through the
        /// EntityReference that TransactionMasterReference exposes.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMaster")]
        public TransactionMaster TransactionMaster
        {
            get
            {
                // Returns the reference's Value, which is null when no transaction is related or
                // none has been loaded into the context.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<TransactionMaster>("GalreLiaModel.FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMaster").Value;
            }
            // Assigning a transaction links the cheque to it, and assigning null removes the link;
            // on a tracked entity the foreign key association carries the change into
            // TransactionMasterId.
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<TransactionMaster>("GalreLiaModel.FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMaster").Value = value;
            }
        }
        
        /// <summary>
        /// The EntityReference itself, giving access to Load, IsLoaded and EntityKey.
        /// BrowsableAttribute(false) hides it from property grids and designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TransactionMaster> TransactionMasterReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<TransactionMaster>("GalreLiaModel.FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMaster");
            }
            set
            {
                // A null assignment is ignored; only a non-null reference is handed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<TransactionMaster>("GalreLiaModel.FK_TransactionMasterChequeDetails_TransactionMaster", "TransactionMaster", value);
                }
            }
        }

        #region NonTrackedExtensions
        /// <summary>
        /// Image bytes, null when none are held. Not mapped and not a DataMember, so neither
        /// SaveChanges nor DataContract serialization carries them.
        /// </summary>
        public byte[] FileContent { get; set; }

        /// <summary>
        /// Flag kept beside FileContent; being a bool, it starts false on every loaded or new
        /// detail.
        /// </summary>
        public bool FileContentChanged { get; set; }
        #endregion
    }
    
    /// <summary>
    /// A copy of a cheque detail as it was saved, with the action and the changed
    /// cheque fields (Utilities.ChangedFields).
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="TransactionMasterChequeDetailsHistory")]
    public partial class TransactionMasterChequeDetailsHistory : EntityObject
    {
        /// <summary>
        /// History row key; each snapshot of a cheque gets its own row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Foreign key of FK_TransactionMasterChequeDetailsHistory_TransactionMasterHistory; the
        /// One end makes it non-nullable, so every cheque history row belongs to exactly one
        /// transaction history row. No navigation back is declared here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionMasterHistoryId
        {
            get
            {
                return this._TransactionMasterHistoryId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterHistoryId");
                this._TransactionMasterHistoryId = StructuralObject.SetValidValue(value, "TransactionMasterHistoryId");
                this.ReportPropertyChanged("TransactionMasterHistoryId");
            }
        }
        private int _TransactionMasterHistoryId;
        
        /// <summary>
        /// Plain int naming the cheque detail this row copies. No association is declared, so
        /// reaching the live cheque means querying TransactionMasterChequeDetail by this id.
        /// Required, unlike the cheque's own nullable TransactionMasterId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionMasterChequeDetailsId
        {
            get
            {
                return this._TransactionMasterChequeDetailsId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterChequeDetailsId");
                this._TransactionMasterChequeDetailsId = StructuralObject.SetValidValue(value, "TransactionMasterChequeDetailsId");
                this.ReportPropertyChanged("TransactionMasterChequeDetailsId");
            }
        }
        private int _TransactionMasterChequeDetailsId;
        
        /// <summary>
        /// Nullable, matching TransactionMasterChequeDetail.TransactionMasterId, which may itself
        /// be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> TransactionMasterId
        {
            get
            {
                return this._TransactionMasterId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterId");
                this._TransactionMasterId = StructuralObject.SetValidValue(value, "TransactionMasterId");
                this.ReportPropertyChanged("TransactionMasterId");
            }
        }
        private global::System.Nullable<int> _TransactionMasterId;
        
        /// <summary>
        /// From here to Narration the members repeat those of TransactionMasterChequeDetail with
        /// the same nullability, so a saved cheque copies across without a ConstraintException.
        /// ScannedChequeImagePath has no counterpart here, so the image path is not kept in
        /// history.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ChequeAmount
        {
            get
            {
                return this._ChequeAmount;
            }
            set
            {
                this.ReportPropertyChanging("ChequeAmount");
                this._ChequeAmount = StructuralObject.SetValidValue(value, "ChequeAmount");
                this.ReportPropertyChanged("ChequeAmount");
            }
        }
        private decimal _ChequeAmount;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ChequeDate
        {
            get
            {
                return this._ChequeDate;
            }
            set
            {
                this.ReportPropertyChanging("ChequeDate");
                this._ChequeDate = StructuralObject.SetValidValue(value, "ChequeDate");
                this.ReportPropertyChanged("ChequeDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _ChequeDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ChequeDrawnOnBank
        {
            get
            {
                return this._ChequeDrawnOnBank;
            }
            set
            {
                this.ReportPropertyChanging("ChequeDrawnOnBank");
                this._ChequeDrawnOnBank = StructuralObject.SetValidValue(value, true, "ChequeDrawnOnBank");
                this.ReportPropertyChanged("ChequeDrawnOnBank");
            }
        }
        private string _ChequeDrawnOnBank;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> ChequeNumber
        {
            get
            {
                return this._ChequeNumber;
            }
            set
            {
                this.ReportPropertyChanging("ChequeNumber");
                this._ChequeNumber = StructuralObject.SetValidValue(value, "ChequeNumber");
                this.ReportPropertyChanged("ChequeNumber");
            }
        }
        private global::System.Nullable<int> _ChequeNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ChequeStatus
        {
            get
            {
                return this._ChequeStatus;
            }
            set
            {
                this.ReportPropertyChanging("ChequeStatus");
                this._ChequeStatus = StructuralObject.SetValidValue(value, true, "ChequeStatus");
                this.ReportPropertyChanged("ChequeStatus");
            }
        }
        private string _ChequeStatus;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Narration
        {
            get
            {
                return this._Narration;
            }
            set
            {
                this.ReportPropertyChanging("Narration");
                this._Narration = StructuralObject.SetValidValue(value, true, "Narration");
                this.ReportPropertyChanged("Narration");
            }
        }
        private string _Narration;
        
        /// <summary>
        /// Stored beside IsDeleted; both are bools, so a new row starts with both false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        /// <summary>
        /// Has no counterpart on the live cheque detail; it exists only on history rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsDeleted
        {
            get
            {
                return this._IsDeleted;
            }
            set
            {
                this.ReportPropertyChanging("IsDeleted");
                this._IsDeleted = StructuralObject.SetValidValue(value, "IsDeleted");
                this.ReportPropertyChanged("IsDeleted");
            }
        }
        private bool _IsDeleted;
        
        /// <summary>
        /// Required text; null throws ConstraintException. No list of allowed actions is enforced
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ActionTaken
        {
            get
            {
                return this._ActionTaken;
            }
            set
            {
                this.ReportPropertyChanging("ActionTaken");
                this._ActionTaken = StructuralObject.SetValidValue(value, false, "ActionTaken");
                this.ReportPropertyChanged("ActionTaken");
            }
        }
        private string _ActionTaken;
        
        /// <summary>
        /// Required int; a new row starts at 0, which holds no flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ChangedFields
        {
            get
            {
                return this._ChangedFields;
            }
            set
            {
                this.ReportPropertyChanging("ChangedFields");
                this._ChangedFields = StructuralObject.SetValidValue(value, "ChangedFields");
                this.ReportPropertyChanged("ChangedFields");
            }
        }
        private int _ChangedFields;
        
        /// <summary>
        /// Required audit text. Unlike the live cheque detail, history rows carry both the Created
        /// and the Updated audit pairs.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
        /// <summary>
        /// Required; DateTime.MinValue until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this.ReportPropertyChanging("CreatedDate");
                this._CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                this.ReportPropertyChanged("CreatedDate");
            }
        }
        private global::System.DateTime _CreatedDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
    }
    
    /// <summary>
    /// A copy of a transaction as it was saved. ChangedFields is a bit set of
    /// Utilities.ChangedFields. VersionNumer is numbered when the history is read and is not stored.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="TransactionMasterHistory")]
    public partial class TransactionMasterHistory : EntityObject
    {
        /// <summary>
        /// Transaction history row key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Plain int naming the transaction this row copies; non-nullable, and no association is
        /// declared, so reaching the transaction means querying TransactionMaster by this id.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionMasterId
        {
            get
            {
                return this._TransactionMasterId;
            }
            set
            {
                this.ReportPropertyChanging("TransactionMasterId");
                this._TransactionMasterId = StructuralObject.SetValidValue(value, "TransactionMasterId");
                this.ReportPropertyChanged("TransactionMasterId");
            }
        }
        private int _TransactionMasterId;
        
        /// <summary>
        /// Copy of TransactionMaster.IsActive; IsDeleted beside it has no counterpart on the live
        /// transaction.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsDeleted
        {
            get
            {
                return this._IsDeleted;
            }
            set
            {
                this.ReportPropertyChanging("IsDeleted");
                this._IsDeleted = StructuralObject.SetValidValue(value, "IsDeleted");
                this.ReportPropertyChanged("IsDeleted");
            }
        }
        private bool _IsDeleted;
        
        /// <summary>
        /// From here to PONumber the members repeat those of TransactionMaster with the same
        /// nullability, so every value of a saved transaction copies across without a
        /// ConstraintException.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> BankAccountsId
        {
            get
            {
                return this._BankAccountsId;
            }
            set
            {
                this.ReportPropertyChanging("BankAccountsId");
                this._BankAccountsId = StructuralObject.SetValidValue(value, "BankAccountsId");
                this.ReportPropertyChanged("BankAccountsId");
            }
        }
        private global::System.Nullable<int> _BankAccountsId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> BankDate
        {
            get
            {
                return this._BankDate;
            }
            set
            {
                this.ReportPropertyChanging("BankDate");
                this._BankDate = StructuralObject.SetValidValue(value, "BankDate");
                this.ReportPropertyChanged("BankDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _BankDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Head
        {
            get
            {
                return this._Head;
            }
            set
            {
                this.ReportPropertyChanging("Head");
                this._Head = StructuralObject.SetValidValue(value, false, "Head");
                this.ReportPropertyChanged("Head");
            }
        }
        private string _Head;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string TransactionModeValue
        {
            get
            {
                return this._TransactionModeValue;
            }
            set
            {
                this.ReportPropertyChanging("TransactionModeValue");
                this._TransactionModeValue = StructuralObject.SetValidValue(value, false, "TransactionModeValue");
                this.ReportPropertyChanged("TransactionModeValue");
            }
        }
        private string _TransactionModeValue;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime TransactionDate
        {
            get
            {
                return this._TransactionDate;
            }
            set
            {
                this.ReportPropertyChanging("TransactionDate");
                this._TransactionDate = StructuralObject.SetValidValue(value, "TransactionDate");
                this.ReportPropertyChanged("TransactionDate");
            }
        }
        private global::System.DateTime _TransactionDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal TransactionAmount
        {
            get
            {
                return this._TransactionAmount;
            }
            set
            {
                this.ReportPropertyChanging("TransactionAmount");
                this._TransactionAmount = StructuralObject.SetValidValue(value, "TransactionAmount");
                this.ReportPropertyChanged("TransactionAmount");
            }
        }
        private decimal _TransactionAmount;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Narration
        {
            get
            {
                return this._Narration;
            }
            set
            {
                this.ReportPropertyChanging("Narration");
                this._Narration = StructuralObject.SetValidValue(value, true, "Narration");
                this.ReportPropertyChanged("Narration");
            }
        }
        private string _Narration;
        
        /// <summary>
        /// Required here as on the transaction; null throws ConstraintException.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HeadDetailsHierarchyIdList
        {
            get
            {
                return this._HeadDetailsHierarchyIdList;
            }
            set
            {
                this.ReportPropertyChanging("HeadDetailsHierarchyIdList");
                this._HeadDetailsHierarchyIdList = StructuralObject.SetValidValue(value, false, "HeadDetailsHierarchyIdList");
                this.ReportPropertyChanged("HeadDetailsHierarchyIdList");
            }
        }
        private string _HeadDetailsHierarchyIdList;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int HeadDetailsLeafId
        {
            get
            {
                return this._HeadDetailsLeafId;
            }
            set
            {
                this.ReportPropertyChanging("HeadDetailsLeafId");
                this._HeadDetailsLeafId = StructuralObject.SetValidValue(value, "HeadDetailsLeafId");
                this.ReportPropertyChanged("HeadDetailsLeafId");
            }
        }
        private int _HeadDetailsLeafId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExpenseApproverIdList
        {
            get
            {
                return this._ExpenseApproverIdList;
            }
            set
            {
                this.ReportPropertyChanging("ExpenseApproverIdList");
                this._ExpenseApproverIdList = StructuralObject.SetValidValue(value, true, "ExpenseApproverIdList");
                this.ReportPropertyChanged("ExpenseApproverIdList");
            }
        }
        private string _ExpenseApproverIdList;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PettyCashIdList
        {
            get
            {
                return this._PettyCashIdList;
            }
            set
            {
                this.ReportPropertyChanging("PettyCashIdList");
                this._PettyCashIdList = StructuralObject.SetValidValue(value, true, "PettyCashIdList");
                this.ReportPropertyChanged("PettyCashIdList");
            }
        }
        private string _PettyCashIdList;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> VoucherReceiptNumber
        {
            get
            {
                return this._VoucherReceiptNumber;
            }
            set
            {
                this.ReportPropertyChanging("VoucherReceiptNumber");
                this._VoucherReceiptNumber = StructuralObject.SetValidValue(value, "VoucherReceiptNumber");
                this.ReportPropertyChanged("VoucherReceiptNumber");
            }
        }
        private global::System.Nullable<int> _VoucherReceiptNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VoucherReceiptPrefix
        {
            get
            {
                return this._VoucherReceiptPrefix;
            }
            set
            {
                this.ReportPropertyChanging("VoucherReceiptPrefix");
                this._VoucherReceiptPrefix = StructuralObject.SetValidValue(value, true, "VoucherReceiptPrefix");
                this.ReportPropertyChanged("VoucherReceiptPrefix");
            }
        }
        private string _VoucherReceiptPrefix;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VoucherReceiptPrintedOn
        {
            get
            {
                return this._VoucherReceiptPrintedOn;
            }
            set
            {
                this.ReportPropertyChanging("VoucherReceiptPrintedOn");
                this._VoucherReceiptPrintedOn = StructuralObject.SetValidValue(value, "VoucherReceiptPrintedOn");
                this.ReportPropertyChanged("VoucherReceiptPrintedOn");
            }
        }
        private global::System.Nullable<global::System.DateTime> _VoucherReceiptPrintedOn;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string InvoiceOrBillNumber
        {
            get
            {
                return this._InvoiceOrBillNumber;
            }
            set
            {
                this.ReportPropertyChanging("InvoiceOrBillNumber");
                this._InvoiceOrBillNumber = StructuralObject.SetValidValue(value, true, "InvoiceOrBillNumber");
                this.ReportPropertyChanged("InvoiceOrBillNumber");
            }
        }
        private string _InvoiceOrBillNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PONumber
        {
            get
            {
                return this._PONumber;
            }
            set
            {
                this.ReportPropertyChanging("PONumber");
                this._PONumber = StructuralObject.SetValidValue(value, true, "PONumber");
                this.ReportPropertyChanged("PONumber");
            }
        }
        private string _PONumber;
        
        /// <summary>
        /// Required text; null throws ConstraintException. No list of allowed actions is enforced
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ActionTaken
        {
            get
            {
                return this._ActionTaken;
            }
            set
            {
                this.ReportPropertyChanging("ActionTaken");
                this._ActionTaken = StructuralObject.SetValidValue(value, false, "ActionTaken");
                this.ReportPropertyChanged("ActionTaken");
            }
        }
        private string _ActionTaken;
        
        /// <summary>
        /// Required int used as a bit set; 0 means no flag. Flags combine by OR: flags of value 1
        /// and 4 together store 5, and one flag is tested with (ChangedFields &amp; flag) != 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ChangedFields
        {
            get
            {
                return this._ChangedFields;
            }
            set
            {
                this.ReportPropertyChanging("ChangedFields");
                this._ChangedFields = StructuralObject.SetValidValue(value, "ChangedFields");
                this.ReportPropertyChanged("ChangedFields");
            }
        }
        private int _ChangedFields;
        
        /// <summary>
        /// Required audit text; null throws ConstraintException, empty passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this.ReportPropertyChanging("CreatedDate");
                this._CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                this.ReportPropertyChanged("CreatedDate");
            }
        }
        private global::System.DateTime _CreatedDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedBy");
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdatedDate");
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
        
        /// <summary>
        /// Many side of FK_TransactionMasterChequeDetailsHistory_TransactionMasterHistory: the
        /// cheque copies saved with this transaction copy.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "FK_TransactionMasterChequeDetailsHistory_TransactionMasterHistory", "TransactionMasterChequeDetailsHistory")]
        public EntityCollection<TransactionMasterChequeDetailsHistory> TransactionMasterChequeDetailsHistories
        {
            get
            {
                // Holds only the rows loaded into or added through the context; a freshly queried
                // history row may show none until loaded.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<TransactionMasterChequeDetailsHistory>("GalreLiaModel.FK_TransactionMasterChequeDetailsHistory_TransactionMasterHistory", "TransactionMasterChequeDetailsHistory");
            }
            set
            {
                // Null is ignored, so the collection cannot be cleared by assigning null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<TransactionMasterChequeDetailsHistory>("GalreLiaModel.FK_TransactionMasterChequeDetailsHistory_TransactionMasterHistory", "TransactionMasterChequeDetailsHistory", value);
                }
            }
        }

        #region NonTrackedExtensions
        /// <summary>
        /// Not mapped: it defaults to 0, is never saved, is dropped by DataContract serialization,
        /// and cannot be used to filter or order a LINQ to Entities query.
        /// </summary>
        public int VersionNumer { get; set; }
        #endregion
    }
    
    /// <summary>
    /// A head. The root has ParentId -1; ParentHierarchyList and HierarchyDisplayText are filled
    /// for display and are not stored.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="TransactionType")]
    public partial class TransactionType : EntityObject
    {
        /// <summary>
        /// Head key; the ParentId of each child head refers to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Required int with no association declared, so the tree exists only as ids. The root's -1
        /// matches no row, which is what stops LoadParentHierarchyList; nothing here prevents a
        /// ParentId that equals Id or loops back through other heads.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ParentId
        {
            get
            {
                return this._ParentId;
            }
            set
            {
                this.ReportPropertyChanging("ParentId");
                this._ParentId = StructuralObject.SetValidValue(value, "ParentId");
                this.ReportPropertyChanged("ParentId");
            }
        }
        private int _ParentId;
        
        /// <summary>
        /// Required; null throws ConstraintException, empty passes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, false, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        #region NonTrackedExtensions
        /// <summary>
        /// Null until LoadParentHierarchyList assigns it, since an auto-property of a reference
        /// type starts null, so callers load before reading. Not mapped, not tracked and not a
        /// DataMember.
        /// </summary>
        public List<TransactionType> ParentHierarchyList { get; set; }

        /// <summary>
        /// Null until assigned; stored nowhere.
        /// </summary>
        public string HierarchyDisplayText { get; set; }

        /// <summary>
        /// Fills ParentHierarchyList with the ancestors of this type through ParentId, the root
        /// first and the direct parent last. The type itself is not in the list.
        /// </summary>
        public void LoadParentHierarchyList(GalreLiaEntities context)
        {
            // A new list rather than clearing the old one, so a list a caller got from an earlier
            // load is left as it was.
            List<TransactionType> parentHierarchyList = new List<TransactionType>();
            // Copied into a local because the lambda below captures this variable, not its value;
            // each reassignment in the loop makes the next query look one level higher.
            int parentId = this.ParentId;
            // FirstOrDefault runs the query against the store at once, reading parentId as it is
            // now, and returns null when no head has that id. For a root head (ParentId -1) the
            // loop never runs and the list comes out empty. A head the context already tracks
            // comes back as that same instance.
            TransactionType parent = context.TransactionTypes.Where(t => t.Id == parentId).FirstOrDefault();
            // Ends at the first id with no row. The ParentId chain has to reach such an id; a head
            // whose chain leads back to itself would keep this loop running.
            while (parent != null)
            {
                // Inserting at the front puts each older ancestor before the ones found so far.
                // For head 7 with parent 4, whose parent is 1, whose parent is -1: first [4], then
                // [1, 4]; the query for -1 then finds nothing and the list stays [1, 4].
                parentHierarchyList.Insert(0, parent);
                parentId = parent.ParentId;
                // One store query per level: a head two levels below the root costs three queries,
                // two that find a parent and one that finds none.
                parent = context.TransactionTypes.Where(t => t.Id == parentId).FirstOrDefault();
            }
            // Assigned only after the walk ends, so a query that throws partway leaves the
            // previous ParentHierarchyList untouched.
            this.ParentHierarchyList = parentHierarchyList;
        }
        #endregion
    }
}
