/*
 * Sets up an Entity Framework ObjectContext over the GalreLiaEntities model, giving callers one
 * queryable set per entity type and one add method per set. Each constructor passes the same
 * default container name to the base class and then turns on lazy loading, so navigation
 * properties on tracked entities fetch related rows when they are first read. The set properties
 * build their ObjectSet on first access and keep it in a private field, so every later read on the
 * same context returns that instance. The AddTo methods hand an entity to the named set in the
 * Added state, and nothing reaches the database until SaveChanges is called on the context.
 */
using System;
using System.Data.EntityClient;
using System.Data.Objects;

namespace PayexpDAL
{
    public partial class GalreLiaEntities : ObjectContext
    {
        /// <summary>
        /// "name=GalreLiaEntities" makes ObjectContext look up the connection string with that
        /// name in the application configuration file. The second argument is the default container
        /// name, which every entity set name used below is resolved against.
        /// </summary>
        public GalreLiaEntities()
            : base("name=GalreLiaEntities", "GalreLiaEntities")
        {
            // Lazy loading is switched on after the base constructor has run. Reading a navigation
            // property on an entity this context tracks then issues a query for the related rows
            // on first access. With it off, callers would have to load related data explicitly or
            // would see empty references and collections.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// The string is passed straight through, so it can be either a "name=..." reference to a
        /// configured connection string or a full entity connection string. The container name
        /// stays fixed at "GalreLiaEntities" so the set names below still resolve.
        /// </summary>
        public GalreLiaEntities(string connectionString)
            : base(connectionString, "GalreLiaEntities")
        {
            // Set again in each constructor because each one calls a different base overload. A
            // context built through any of the three overloads therefore has lazy loading enabled.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Uses a connection the caller has already built. The model metadata and store connection
        /// come from that EntityConnection rather than from the configuration file.
        /// </summary>
        public GalreLiaEntities(EntityConnection connection)
            : base(connection, "GalreLiaEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #region Object sets

        /// <summary>
        /// The first read calls CreateObjectSet with the entity set name and caches the result.
        /// Later reads return the cached set, so every query built from it belongs to this context
        /// and its change tracker.
        /// </summary>
        public ObjectSet<ApplicationSetting> ApplicationSettings
        {
            get
            {
                if (_ApplicationSettings == null)
                {
                    // The string must name an entity set of type ApplicationSetting in the default
                    // container. A name the model does not define makes CreateObjectSet throw
                    // here, on first access, and not when the context is constructed.
                    _ApplicationSettings = base.CreateObjectSet<ApplicationSetting>("ApplicationSettings");
                }
                return _ApplicationSettings;
            }
        }
        /// <summary>
        /// Null until ApplicationSettings is first read; nothing in this class sets it back to null
        /// afterwards.
        /// </summary>
        private ObjectSet<ApplicationSetting> _ApplicationSettings;

        /// <summary>
        /// Same create-on-first-read and cache pattern as ApplicationSettings, here for the
        /// BankAccounts set.
        /// </summary>
        public ObjectSet<BankAccount> BankAccounts
        {
            get
            {
                if (_BankAccounts == null)
                {
                    _BankAccounts = base.CreateObjectSet<BankAccount>("BankAccounts");
                }
                return _BankAccounts;
            }
        }
        private ObjectSet<BankAccount> _BankAccounts;

        public ObjectSet<ChangedField> ChangedFields
        {
            get
            {
                if (_ChangedFields == null)
                {
                    _ChangedFields = base.CreateObjectSet<ChangedField>("ChangedFields");
                }
                return _ChangedFields;
            }
        }
        private ObjectSet<ChangedField> _ChangedFields;

        public ObjectSet<ExpenseApprover> ExpenseApprovers
        {
            get
            {
                if (_ExpenseApprovers == null)
                {
                    _ExpenseApprovers = base.CreateObjectSet<ExpenseApprover>("ExpenseApprovers");
                }
                return _ExpenseApprovers;
            }
        }
        private ObjectSet<ExpenseApprover> _ExpenseApprovers;

        public ObjectSet<FlatDetail> FlatDetails
        {
            get
            {
                if (_FlatDetails == null)
                {
                    _FlatDetails = base.CreateObjectSet<FlatDetail>("FlatDetails");
                }
                return _FlatDetails;
            }
        }
        private ObjectSet<FlatDetail> _FlatDetails;

        public ObjectSet<HeadDefaultValue> HeadDefaultValues
        {
            get
            {
                if (_HeadDefaultValues == null)
                {
                    _HeadDefaultValues = base.CreateObjectSet<HeadDefaultValue>("HeadDefaultValues");
                }
                return _HeadDefaultValues;
            }
        }
        private ObjectSet<HeadDefaultValue> _HeadDefaultValues;

        /// <summary>
        /// Repeated reads of MemberBasics return one ObjectSet, but each LINQ query composed on it
        /// goes to the database again when it is enumerated.
        /// </summary>
        public ObjectSet<MemberBasic> MemberBasics
        {
            get
            {
                if (_MemberBasics == null)
                {
                    _MemberBasics = base.CreateObjectSet<MemberBasic>("MemberBasics");
                }
                return _MemberBasics;
            }
        }
        private ObjectSet<MemberBasic> _MemberBasics;

        public ObjectSet<PayexpThickClientUser> PayexpThickClientUsers
        {
            get
            {
                if (_PayexpThickClientUsers == null)
                {
                    _PayexpThickClientUsers = base.CreateObjectSet<PayexpThickClientUser>("PayexpThickClientUsers");
                }
                return _PayexpThickClientUsers;
            }
        }
        private ObjectSet<PayexpThickClientUser> _PayexpThickClientUsers;

        public ObjectSet<PettyCash> PettyCashes
        {
            get
            {
                if (_PettyCashes == null)
                {
                    // "PettyCashes" is the plural the model uses for the set. CreateObjectSet
                    // matches this string, not the property name, against the container.
                    _PettyCashes = base.CreateObjectSet<PettyCash>("PettyCashes");
                }
                return _PettyCashes;
            }
        }
        private ObjectSet<PettyCash> _PettyCashes;

        public ObjectSet<PettyCashUsage> PettyCashUsages
        {
            get
            {
                if (_PettyCashUsages == null)
                {
                    _PettyCashUsages = base.CreateObjectSet<PettyCashUsage>("PettyCashUsages");
                }
                return _PettyCashUsages;
            }
        }
        private ObjectSet<PettyCashUsage> _PettyCashUsages;

        public ObjectSet<SequenceNumber> SequenceNumbers
        {
            get
            {
                if (_SequenceNumbers == null)
                {
                    _SequenceNumbers = base.CreateObjectSet<SequenceNumber>("SequenceNumbers");
                }
                return _SequenceNumbers;
            }
        }
        private ObjectSet<SequenceNumber> _SequenceNumbers;

        public ObjectSet<StaticList> StaticLists
        {
            get
            {
                if (_StaticLists == null)
                {
                    _StaticLists = base.CreateObjectSet<StaticList>("StaticLists");
                }
                return _StaticLists;
            }
        }
        private ObjectSet<StaticList> _StaticLists;

        /// <summary>
        /// The cached set is only a starting point for queries; it holds no rows itself, and
        /// changes are tracked by the context rather than by the set.
        /// </summary>
        public ObjectSet<TransactionMaster> TransactionMasters
        {
            get
            {
                if (_TransactionMasters == null)
                {
                    _TransactionMasters = base.CreateObjectSet<TransactionMaster>("TransactionMasters");
                }
                return _TransactionMasters;
            }
        }
        private ObjectSet<TransactionMaster> _TransactionMasters;

        public ObjectSet<TransactionMasterChequeDetail> TransactionMasterChequeDetails
        {
            get
            {
                if (_TransactionMasterChequeDetails == null)
                {
                    _TransactionMasterChequeDetails = base.CreateObjectSet<TransactionMasterChequeDetail>("TransactionMasterChequeDetails");
                }
                return _TransactionMasterChequeDetails;
            }
        }
        private ObjectSet<TransactionMasterChequeDetail> _TransactionMasterChequeDetails;

        public ObjectSet<TransactionMasterChequeDetailsHistory> TransactionMasterChequeDetailsHistories
        {
            get
            {
                if (_TransactionMasterChequeDetailsHistories == null)
                {
                    // The set name joins a plural "Details" with "Histories", unlike the entity
                    // type name. AddToTransactionMasterChequeDetailsHistories passes the same
                    // literal, and both must match the model.
                    _TransactionMasterChequeDetailsHistories = base.CreateObjectSet<TransactionMasterChequeDetailsHistory>("TransactionMasterChequeDetailsHistories");
                }
                return _TransactionMasterChequeDetailsHistories;
            }
        }
        private ObjectSet<TransactionMasterChequeDetailsHistory> _TransactionMasterChequeDetailsHistories;

        public ObjectSet<TransactionMasterHistory> TransactionMasterHistories
        {
            get
            {
                if (_TransactionMasterHistories == null)
                {
                    _TransactionMasterHistories = base.CreateObjectSet<TransactionMasterHistory>("TransactionMasterHistories");
                }
                return _TransactionMasterHistories;
            }
        }
        private ObjectSet<TransactionMasterHistory> _TransactionMasterHistories;

        public ObjectSet<TransactionType> TransactionTypes
        {
            get
            {
                if (_TransactionTypes == null)
                {
                    _TransactionTypes = base.CreateObjectSet<TransactionType>("TransactionTypes");
                }
                return _TransactionTypes;
            }
        }
        private ObjectSet<TransactionType> _TransactionTypes;

        public ObjectSet<UserProfile> UserProfiles
        {
            get
            {
                if (_UserProfiles == null)
                {
                    _UserProfiles = base.CreateObjectSet<UserProfile>("UserProfiles");
                }
                return _UserProfiles;
            }
        }
        private ObjectSet<UserProfile> _UserProfiles;

        /// <summary>
        /// For the webpages_ types the property, backing field, set name and entity type all share
        /// one name, so no plural form is added.
        /// </summary>
        public ObjectSet<webpages_Membership> webpages_Membership
        {
            get
            {
                if (_webpages_Membership == null)
                {
                    _webpages_Membership = base.CreateObjectSet<webpages_Membership>("webpages_Membership");
                }
                return _webpages_Membership;
            }
        }
        private ObjectSet<webpages_Membership> _webpages_Membership;

        public ObjectSet<webpages_OAuthMembership> webpages_OAuthMembership
        {
            get
            {
                if (_webpages_OAuthMembership == null)
                {
                    _webpages_OAuthMembership = base.CreateObjectSet<webpages_OAuthMembership>("webpages_OAuthMembership");
                }
                return _webpages_OAuthMembership;
            }
        }
        private ObjectSet<webpages_OAuthMembership> _webpages_OAuthMembership;

        public ObjectSet<webpages_Roles> webpages_Roles
        {
            get
            {
                if (_webpages_Roles == null)
                {
                    _webpages_Roles = base.CreateObjectSet<webpages_Roles>("webpages_Roles");
                }
                return _webpages_Roles;
            }
        }
        private ObjectSet<webpages_Roles> _webpages_Roles;

        #endregion

        #region AddTo methods

        /// <summary>
        /// AddObject places the entity in the context's state manager in the Added state under the
        /// ApplicationSettings set. The row is inserted only on the next SaveChanges, and queries
        /// through the set before then do not return it from the database.
        /// </summary>
        public void AddToApplicationSettings(ApplicationSetting applicationSetting)
        {
            base.AddObject("ApplicationSettings", applicationSetting);
        }

        /// <summary>
        /// Related entities reachable through the account's navigation properties that are not yet
        /// tracked are added with it, so a new object graph can be queued with one call.
        /// </summary>
        public void AddToBankAccounts(BankAccount bankAccount)
        {
            base.AddObject("BankAccounts", bankAccount);
        }

        public void AddToChangedFields(ChangedField changedField)
        {
            base.AddObject("ChangedFields", changedField);
        }

        public void AddToExpenseApprovers(ExpenseApprover expenseApprover)
        {
            base.AddObject("ExpenseApprovers", expenseApprover);
        }

        public void AddToFlatDetails(FlatDetail flatDetail)
        {
            base.AddObject("FlatDetails", flatDetail);
        }

        public void AddToHeadDefaultValues(HeadDefaultValue headDefaultValue)
        {
            base.AddObject("HeadDefaultValues", headDefaultValue);
        }

        public void AddToMemberBasics(MemberBasic memberBasic)
        {
            base.AddObject("MemberBasics", memberBasic);
        }

        public void AddToPayexpThickClientUsers(PayexpThickClientUser payexpThickClientUser)
        {
            base.AddObject("PayexpThickClientUsers", payexpThickClientUser);
        }

        /// <summary>
        /// The set name is passed as a string rather than going through the PettyCashes property.
        /// The literal must therefore match the one used there, and a mismatch fails only when this
        /// method runs.
        /// </summary>
        public void AddToPettyCashes(PettyCash pettyCash)
        {
            base.AddObject("PettyCashes", pettyCash);
        }

        public void AddToPettyCashUsages(PettyCashUsage pettyCashUsage)
        {
            base.AddObject("PettyCashUsages", pettyCashUsage);
        }

        /// <summary>
        /// An entity already tracked by another context cannot be added here; AddObject throws
        /// instead of queuing an insert.
        /// </summary>
        public void AddToSequenceNumbers(SequenceNumber sequenceNumber)
        {
            base.AddObject("SequenceNumbers", sequenceNumber);
        }

        public void AddToStaticLists(StaticList staticList)
        {
            base.AddObject("StaticLists", staticList);
        }

        public void AddToTransactionMasters(TransactionMaster transactionMaster)
        {
            base.AddObject("TransactionMasters", transactionMaster);
        }

        public void AddToTransactionMasterChequeDetails(TransactionMasterChequeDetail transactionMasterChequeDetail)
        {
            base.AddObject("TransactionMasterChequeDetails", transactionMasterChequeDetail);
        }

        public void AddToTransactionMasterChequeDetailsHistories(TransactionMasterChequeDetailsHistory transactionMasterChequeDetailsHistory)
        {
            base.AddObject("TransactionMasterChequeDetailsHistories", transactionMasterChequeDetailsHistory);
        }

        /// <summary>
        /// When a master row and its history row are both added before one SaveChanges, that single
        /// call makes both inserts.
        /// </summary>
        public void AddToTransactionMasterHistories(TransactionMasterHistory transactionMasterHistory)
        {
            base.AddObject("TransactionMasterHistories", transactionMasterHistory);
        }

        public void AddToTransactionTypes(TransactionType transactionType)
        {
            base.AddObject("TransactionTypes", transactionType);
        }

        /// <summary>
        /// Like every AddTo method here, this returns nothing. The entity becomes tracked by this
        /// context, and disposing the context before SaveChanges discards the pending insert.
        /// </summary>
        public void AddToUserProfiles(UserProfile userProfile)
        {
            base.AddObject("UserProfiles", userProfile);
        }

        /// <summary>
        /// The method name keeps the lowercase webpages_ prefix of the set, so the AddTo plus
        /// set-name pattern gives AddTowebpages_Membership.
        /// </summary>
        public void AddTowebpages_Membership(webpages_Membership webpages_Membership)
        {
            base.AddObject("webpages_Membership", webpages_Membership);
        }

        public void AddTowebpages_OAuthMembership(webpages_OAuthMembership webpages_OAuthMembership)
        {
            base.AddObject("webpages_OAuthMembership", webpages_OAuthMembership);
        }

        /// <summary>
        /// The parameter shares its name with the type and the property. Inside this method the
        /// name refers to the argument, which is the value handed to AddObject.
        /// </summary>
        public void AddTowebpages_Roles(webpages_Roles webpages_Roles)
        {
            base.AddObject("webpages_Roles", webpages_Roles);
        }

        #endregion
    }
}
