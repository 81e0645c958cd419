/*
 * Defines Entity Framework entity classes for the GalreLiaModel conceptual model: a lookup-list
 * row, a user profile, local and external-provider membership records, and roles. Each class
 * derives from EntityObject and has a static factory that fills exactly its non-nullable
 * properties. Every scalar setter passes the value through ReportPropertyChanging,
 * StructuralObject.SetValidValue and ReportPropertyChanged, so a context the entity is attached to
 * records the edit. Key setters skip all three steps when the new value equals the current one.
 * UserProfile and webpages_Roles share the many-to-many webpages_UsersInRoles relationship, which
 * either side reaches through its RelationshipManager.
 */
namespace PayexpDAL
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Entity for one item in a typed lookup list, keyed by Id alone. The mapping declares every
    /// column non-nullable, so each string property rejects null when assigned. IsReference=true
    /// makes the data-contract serializer write a shared instance once and refer back to it,
    /// instead of copying it at every place it appears.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="StaticList")]
    public class StaticList : EntityObject
    {
        /// <summary>
        /// Create a new StaticList object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="listItemValue">Initial value of the ListItemValue property.</param>
        /// <param name="listType">Initial value of the ListType property.</param>
        /// <param name="listTypeDisplayName">Initial value of the ListTypeDisplayName property.</param>
        /// <param name="listItemCode">Initial value of the ListItemCode property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="createdDate">Initial value of the CreatedDate property.</param>
        /// <param name="createdBy">Initial value of the CreatedBy property.</param>
        /// <param name="updatedDate">Initial value of the UpdatedDate property.</param>
        /// <param name="updatedBy">Initial value of the UpdatedBy property.</param>
        public static StaticList CreateStaticList(int id, string listItemValue, string listType, string listTypeDisplayName, string listItemCode, bool isActive, global::System.DateTime createdDate, string createdBy, global::System.DateTime updatedDate, string updatedBy)
        {
            // The factory assigns through the public setters rather than the fields, so the null
            // checks and change notifications below apply here too. For example, passing null as
            // listType throws at the ListType assignment, and the partly built object is never
            // returned.
            StaticList staticList = new StaticList();
            staticList.Id = id;
            staticList.ListItemValue = listItemValue;
            staticList.ListType = listType;
            staticList.ListTypeDisplayName = listTypeDisplayName;
            staticList.ListItemCode = listItemCode;
            staticList.IsActive = isActive;
            staticList.CreatedDate = createdDate;
            staticList.CreatedBy = createdBy;
            staticList.UpdatedDate = updatedDate;
            staticList.UpdatedBy = updatedBy;
            return staticList;
        }
        /// <summary>
        /// Id is the only entity key of StaticList. Once a context tracks the entity, Entity
        /// Framework refuses changes to key values, which is why the setter below only reports a
        /// change when the value really differs.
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
                // The equality guard lets code assign the current key again without raising a
                // key-change notification. On a freshly constructed object _Id is 0, so
                // CreateStaticList(0, ...) skips the report entirely and the field stays 0.
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    // For a value type such as int, SetValidValue has no null case to reject and
                    // hands the value back unchanged.
                    this._Id = StructuralObject.SetValidValue(value, "Id");
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        /// <summary>
        /// Non-key scalar setters, starting here, have no equality guard: every assignment raises
        /// both notifications, even when the new value matches the old one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ListItemValue
        {
            get
            {
                return this._ListItemValue;
            }
            set
            {
                this.ReportPropertyChanging("ListItemValue");
                // The false argument marks the column as non-nullable, so assigning null throws a
                // ConstraintException. Because ReportPropertyChanging has already run, a changing
                // notification can be raised without a matching changed notification.
                this._ListItemValue = StructuralObject.SetValidValue(value, false, "ListItemValue");
                this.ReportPropertyChanged("ListItemValue");
            }
        }
        private string _ListItemValue;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ListType
        {
            get
            {
                return this._ListType;
            }
            set
            {
                this.ReportPropertyChanging("ListType");
                // ListType is also non-nullable. Only the type itself enforces this rule; nothing
                // in the class checks that the string is non-empty.
                this._ListType = StructuralObject.SetValidValue(value, false, "ListType");
                this.ReportPropertyChanged("ListType");
            }
        }
        private string _ListType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ListTypeDisplayName
        {
            get
            {
                return this._ListTypeDisplayName;
            }
            set
            {
                this.ReportPropertyChanging("ListTypeDisplayName");
                this._ListTypeDisplayName = StructuralObject.SetValidValue(value, false, "ListTypeDisplayName");
                this.ReportPropertyChanged("ListTypeDisplayName");
            }
        }
        private string _ListTypeDisplayName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ListItemCode
        {
            get
            {
                return this._ListItemCode;
            }
            set
            {
                this.ReportPropertyChanging("ListItemCode");
                this._ListItemCode = StructuralObject.SetValidValue(value, false, "ListItemCode");
                this.ReportPropertyChanged("ListItemCode");
            }
        }
        private string _ListItemCode;
        
        /// <summary>
        /// IsActive is a plain bool with no null state. An instance built with the parameterless
        /// constructor and never assigned holds false.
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
        /// CreatedDate is a non-nullable DateTime. If it is never assigned, it keeps
        /// default(DateTime), i.e. DateTime.MinValue, because SetValidValue never runs for a
        /// property that is never set.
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
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                // Same non-null string rule as the other audit columns: a null CreatedBy throws
                // rather than being stored.
                this._CreatedBy = StructuralObject.SetValidValue(value, false, "CreatedBy");
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
        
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
                // UpdatedDate is set on its own and has no link to CreatedDate in this class, so
                // nothing here checks that it is the later of the two.
                this._UpdatedDate = StructuralObject.SetValidValue(value, "UpdatedDate");
                this.ReportPropertyChanged("UpdatedDate");
            }
        }
        private global::System.DateTime _UpdatedDate;
        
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
                // Last scalar of StaticList. Like every non-key setter, it always notifies, even
                // when the value is unchanged.
                this._UpdatedBy = StructuralObject.SetValidValue(value, false, "UpdatedBy");
                this.ReportPropertyChanged("UpdatedBy");
            }
        }
        private string _UpdatedBy;
    }
    
    /// <summary>
    /// Entity for a user, keyed by UserId. Besides its two scalars it owns one side of the
    /// many-to-many webpages_UsersInRoles relationship with webpages_Roles.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="UserProfile")]
    public class UserProfile : EntityObject
    {
        /// <summary>
        /// Create a new UserProfile object.
        /// </summary>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="userName">Initial value of the UserName property.</param>
        public static UserProfile CreateUserProfile(int userId, string userName)
        {
            // Only the two non-nullable scalars are set here. The role collection is not touched;
            // it is obtained on demand through the navigation property.
            UserProfile userProfile = new UserProfile();
            userProfile.UserId = userId;
            userProfile.UserName = userName;
            return userProfile;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                // Same guard as the other keys: assigning the current UserId raises no key-change
                // notification.
                if (this._UserId != value)
                {
                    this.ReportPropertyChanging("UserId");
                    this._UserId = StructuralObject.SetValidValue(value, "UserId");
                    this.ReportPropertyChanged("UserId");
                }
            }
        }
        private int _UserId;
        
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
                // A null UserName throws a ConstraintException because the false argument marks
                // the column non-nullable.
                this._UserName = StructuralObject.SetValidValue(value, false, "UserName");
                this.ReportPropertyChanged("UserName");
            }
        }
        private string _UserName;
        /// <summary>
        /// XmlIgnore and SoapIgnore leave the role collection out of XML and SOAP serialization,
        /// while DataMember keeps it in data-contract serialization. Together with IsReference=true
        /// on both ends, this lets a user-role cycle serialize without endless recursion.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "webpages_UsersInRoles", "webpages_Roles")]
        public EntityCollection<webpages_Roles> webpages_Roles
        {
            get
            {
                // The RelationshipManager supplies the collection. It is keyed by the full
                // relationship name and the target role name, which must match the names
                // webpages_Roles uses for the opposite end.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<webpages_Roles>("GalreLiaModel.webpages_UsersInRoles", "webpages_Roles");
            }
            set
            {
                // Assigning null is silently ignored, so the current collection stays in place. A
                // non-null value is handed to InitializeRelatedCollection, which is the route
                // data-contract deserialization uses to attach a collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<webpages_Roles>("GalreLiaModel.webpages_UsersInRoles", "webpages_Roles", value);
                }
            }
        }
    }
    
    /// <summary>
    /// Entity for a local password account, keyed by UserId. Token and date columns are nullable,
    /// while the failure counter, password and salt are required.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="webpages_Membership")]
    public class webpages_Membership : EntityObject
    {
        /// <summary>
        /// Create a new webpages_Membership object.
        /// </summary>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="passwordFailuresSinceLastSuccess">Initial value of the PasswordFailuresSinceLastSuccess property.</param>
        /// <param name="password">Initial value of the Password property.</param>
        /// <param name="passwordSalt">Initial value of the PasswordSalt property.</param>
        public static webpages_Membership Createwebpages_Membership(int userId, int passwordFailuresSinceLastSuccess, string password, string passwordSalt)
        {
            // The factory sets only the four non-nullable properties. The nullable dates, tokens
            // and IsConfirmed stay null until they are assigned.
            webpages_Membership webpages_Membership = new webpages_Membership();
            webpages_Membership.UserId = userId;
            webpages_Membership.PasswordFailuresSinceLastSuccess = passwordFailuresSinceLastSuccess;
            webpages_Membership.Password = password;
            webpages_Membership.PasswordSalt = passwordSalt;
            return webpages_Membership;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                if (this._UserId != value)
                {
                    this.ReportPropertyChanging("UserId");
                    // The key guard mirrors UserProfile.UserId. Nothing in this class links the
                    // two entities; any such relationship lives outside this class.
                    this._UserId = StructuralObject.SetValidValue(value, "UserId");
                    this.ReportPropertyChanged("UserId");
                }
            }
        }
        private int _UserId;
        
        /// <summary>
        /// The nullable DateTime properties, starting here, accept null; SetValidValue passes null
        /// through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                this.ReportPropertyChanging("CreateDate");
                this._CreateDate = StructuralObject.SetValidValue(value, "CreateDate");
                this.ReportPropertyChanged("CreateDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _CreateDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ConfirmationToken
        {
            get
            {
                return this._ConfirmationToken;
            }
            set
            {
                this.ReportPropertyChanging("ConfirmationToken");
                // The true argument marks the column nullable, so null is stored as-is instead of
                // throwing, unlike the false passed for the required strings.
                this._ConfirmationToken = StructuralObject.SetValidValue(value, true, "ConfirmationToken");
                this.ReportPropertyChanged("ConfirmationToken");
            }
        }
        private string _ConfirmationToken;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<bool> IsConfirmed
        {
            get
            {
                return this._IsConfirmed;
            }
            set
            {
                this.ReportPropertyChanging("IsConfirmed");
                // IsConfirmed is a Nullable<bool>, so it has three states: true, false and null
                // (not yet set).
                this._IsConfirmed = StructuralObject.SetValidValue(value, "IsConfirmed");
                this.ReportPropertyChanged("IsConfirmed");
            }
        }
        private global::System.Nullable<bool> _IsConfirmed;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastPasswordFailureDate
        {
            get
            {
                return this._LastPasswordFailureDate;
            }
            set
            {
                this.ReportPropertyChanging("LastPasswordFailureDate");
                this._LastPasswordFailureDate = StructuralObject.SetValidValue(value, "LastPasswordFailureDate");
                this.ReportPropertyChanged("LastPasswordFailureDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _LastPasswordFailureDate;
        
        /// <summary>
        /// PasswordFailuresSinceLastSuccess is a required int. The setter applies no range check,
        /// so negative values are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int PasswordFailuresSinceLastSuccess
        {
            get
            {
                return this._PasswordFailuresSinceLastSuccess;
            }
            set
            {
                this.ReportPropertyChanging("PasswordFailuresSinceLastSuccess");
                this._PasswordFailuresSinceLastSuccess = StructuralObject.SetValidValue(value, "PasswordFailuresSinceLastSuccess");
                this.ReportPropertyChanged("PasswordFailuresSinceLastSuccess");
            }
        }
        private int _PasswordFailuresSinceLastSuccess;
        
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
                // Password is required, so a null value throws at assignment. The setter stores
                // the string exactly as supplied and does no transformation.
                this._Password = StructuralObject.SetValidValue(value, false, "Password");
                this.ReportPropertyChanged("Password");
            }
        }
        private string _Password;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PasswordChangedDate
        {
            get
            {
                return this._PasswordChangedDate;
            }
            set
            {
                this.ReportPropertyChanging("PasswordChangedDate");
                this._PasswordChangedDate = StructuralObject.SetValidValue(value, "PasswordChangedDate");
                this.ReportPropertyChanged("PasswordChangedDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PasswordChangedDate;
        
        /// <summary>
        /// PasswordSalt is also required and is stored exactly as supplied, with no transformation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string PasswordSalt
        {
            get
            {
                return this._PasswordSalt;
            }
            set
            {
                this.ReportPropertyChanging("PasswordSalt");
                this._PasswordSalt = StructuralObject.SetValidValue(value, false, "PasswordSalt");
                this.ReportPropertyChanged("PasswordSalt");
            }
        }
        private string _PasswordSalt;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PasswordVerificationToken
        {
            get
            {
                return this._PasswordVerificationToken;
            }
            set
            {
                this.ReportPropertyChanging("PasswordVerificationToken");
                // PasswordVerificationToken is nullable, so clearing it by assigning null is
                // allowed.
                this._PasswordVerificationToken = StructuralObject.SetValidValue(value, true, "PasswordVerificationToken");
                this.ReportPropertyChanged("PasswordVerificationToken");
            }
        }
        private string _PasswordVerificationToken;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PasswordVerificationTokenExpirationDate
        {
            get
            {
                return this._PasswordVerificationTokenExpirationDate;
            }
            set
            {
                this.ReportPropertyChanging("PasswordVerificationTokenExpirationDate");
                // The expiry date is held on its own; nothing here compares it with the current
                // time or with PasswordVerificationToken.
                this._PasswordVerificationTokenExpirationDate = StructuralObject.SetValidValue(value, "PasswordVerificationTokenExpirationDate");
                this.ReportPropertyChanged("PasswordVerificationTokenExpirationDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PasswordVerificationTokenExpirationDate;
    }
    
    /// <summary>
    /// Entity linking an external login to a local user id. Its key is the pair Provider plus
    /// ProviderUserId, so the same provider user id can occur once for each provider.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="webpages_OAuthMembership")]
    public class webpages_OAuthMembership : EntityObject
    {
        /// <summary>
        /// Create a new webpages_OAuthMembership object.
        /// </summary>
        /// <param name="provider">Initial value of the Provider property.</param>
        /// <param name="providerUserId">Initial value of the ProviderUserId property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        public static webpages_OAuthMembership Createwebpages_OAuthMembership(string provider, string providerUserId, int userId)
        {
            // All three properties are non-nullable, so the factory fills them all. A null
            // provider or providerUserId throws at its assignment.
            webpages_OAuthMembership webpages_OAuthMembership = new webpages_OAuthMembership();
            webpages_OAuthMembership.Provider = provider;
            webpages_OAuthMembership.ProviderUserId = providerUserId;
            webpages_OAuthMembership.UserId = userId;
            return webpages_OAuthMembership;
        }
        /// <summary>
        /// Provider is the first half of the composite key, so its setter has the same equality
        /// guard as the integer keys.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Provider
        {
            get
            {
                return this._Provider;
            }
            set
            {
                // String != compares ordinally and case-sensitively. "Google" and "google"
                // therefore count as different and raise notifications; assigning an identical
                // string does not.
                if (this._Provider != value)
                {
                    this.ReportPropertyChanging("Provider");
                    this._Provider = StructuralObject.SetValidValue(value, false, "Provider");
                    this.ReportPropertyChanged("Provider");
                }
            }
        }
        private string _Provider;
        
        /// <summary>
        /// ProviderUserId is the second half of the composite key, with the same guard and non-null
        /// rule as Provider.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string ProviderUserId
        {
            get
            {
                return this._ProviderUserId;
            }
            set
            {
                if (this._ProviderUserId != value)
                {
                    this.ReportPropertyChanging("ProviderUserId");
                    this._ProviderUserId = StructuralObject.SetValidValue(value, false, "ProviderUserId");
                    this.ReportPropertyChanged("ProviderUserId");
                }
            }
        }
        private string _ProviderUserId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                // UserId is not part of the key here, so it has no guard and notifies on every
                // assignment.
                this.ReportPropertyChanging("UserId");
                this._UserId = StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private int _UserId;
    }
    
    /// <summary>
    /// Entity for a named role, keyed by RoleId. It owns the other end of webpages_UsersInRoles,
    /// whose opposite role name is UserProfile.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GalreLiaModel", Name="webpages_Roles")]
    public class webpages_Roles : EntityObject
    {
        /// <summary>
        /// Create a new webpages_Roles object.
        /// </summary>
        /// <param name="roleId">Initial value of the RoleId property.</param>
        /// <param name="roleName">Initial value of the RoleName property.</param>
        public static webpages_Roles Createwebpages_Roles(int roleId, string roleName)
        {
            // The factory sets the id and name only; members are reached later through
            // UserProfiles.
            webpages_Roles webpages_Roles = new webpages_Roles();
            webpages_Roles.RoleId = roleId;
            webpages_Roles.RoleName = roleName;
            return webpages_Roles;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int RoleId
        {
            get
            {
                return this._RoleId;
            }
            set
            {
                // Same key guard: assigning the current RoleId raises no notification.
                if (this._RoleId != value)
                {
                    this.ReportPropertyChanging("RoleId");
                    this._RoleId = StructuralObject.SetValidValue(value, "RoleId");
                    this.ReportPropertyChanged("RoleId");
                }
            }
        }
        private int _RoleId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string RoleName
        {
            get
            {
                return this._RoleName;
            }
            set
            {
                this.ReportPropertyChanging("RoleName");
                // A null RoleName throws. The setter does not check that names are unique; that is
                // left to the store.
                this._RoleName = StructuralObject.SetValidValue(value, false, "RoleName");
                this.ReportPropertyChanged("RoleName");
            }
        }
        private string _RoleName;
        /// <summary>
        /// The same serializer attributes as UserProfile.webpages_Roles keep the two-way link from
        /// being written to XML or SOAP, while data-contract serialization still carries it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("GalreLiaModel", "webpages_UsersInRoles", "UserProfile")]
        public EntityCollection<UserProfile> UserProfiles
        {
            get
            {
                // Uses the same relationship name as UserProfile.webpages_Roles but asks for the
                // UserProfile end. Adding a profile here is therefore the same link as adding this
                // role on the profile side.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<UserProfile>("GalreLiaModel.webpages_UsersInRoles", "UserProfile");
            }
            set
            {
                // A null assignment is ignored, leaving the existing collection. A non-null
                // collection is attached through InitializeRelatedCollection, as on the
                // UserProfile side.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<UserProfile>("GalreLiaModel.webpages_UsersInRoles", "UserProfile", value);
                }
            }
        }
    }
}
