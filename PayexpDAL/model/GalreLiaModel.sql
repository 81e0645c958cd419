-- Schema of the GalreLia database for SQLite, with the reference rows the code names by value.

CREATE TABLE [ApplicationSettings] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SettingName] NVARCHAR NOT NULL,
    [SettingValue] NVARCHAR,
    [IsActive] BIT NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL
);

CREATE TABLE [BankAccounts] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BankName] NVARCHAR NOT NULL,
    [AccountNumber] NVARCHAR NOT NULL,
    [IFSCCode] NVARCHAR,
    [MICRCode] NVARCHAR,
    [FinancialYearStart] INTEGER NOT NULL,
    [FinancialYearEnd] INTEGER NOT NULL,
    [FinancialYearOpeningBalance] DECIMAL NOT NULL,
    [FinancialYearClosingBalance] DECIMAL NOT NULL,
    [LastReconciliationActivityDate] DATETIME,
    [LatestReconciledTransactionBankDate] DATETIME,
    [NoOfUnreconciledExpenseTransactions] INTEGER,
    [NoOfUnreconciledIncomeTransactions] INTEGER,
    [IsBankAccountActive] BIT NOT NULL,
    [IsActive] BIT NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL
);

CREATE TABLE [ChangedFields] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE [ExpenseApprovers] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FirstName] NVARCHAR NOT NULL,
    [LastName] NVARCHAR NOT NULL,
    [IsActive] BIT NOT NULL
);

CREATE TABLE [FlatDetails] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE [HeadDefaultValues] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransactionTypeId] INTEGER NOT NULL,
    [TransactionModeValue] NVARCHAR,
    [BankName] NVARCHAR,
    [Amount] DECIMAL NOT NULL,
    [Narration] NVARCHAR,
    [IsAutoApproved] BIT NOT NULL,
    [ExpenseApproverIdList] NVARCHAR,
    [HierarchyIdList] NVARCHAR,
    [DisplayText] NVARCHAR,
    [IsActive] BIT NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL
);

CREATE TABLE [MemberBasics] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE [PayexpThickClientUsers] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserName] NVARCHAR NOT NULL,
    [Password] NVARCHAR NOT NULL
);

CREATE TABLE [PettyCashes] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransactionMasterId] INTEGER NOT NULL,
    [Amount] DECIMAL NOT NULL,
    [BalanceAmount] DECIMAL NOT NULL,
    [DateWithdrawnFromBank] DATETIME NOT NULL,
    [UsedUpDate] DATETIME,
    [Narration] NVARCHAR,
    [IsActive] BIT NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    FOREIGN KEY ([TransactionMasterId]) REFERENCES [TransactionMasters] ([Id])
);

CREATE TABLE [PettyCashUsages] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PettyCashId] INTEGER NOT NULL,
    [TransactionMasterId] INTEGER NOT NULL,
    [UsedUpAmount] DECIMAL NOT NULL,
    [IsActive] BIT NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    FOREIGN KEY ([PettyCashId]) REFERENCES [PettyCashes] ([Id]),
    FOREIGN KEY ([TransactionMasterId]) REFERENCES [TransactionMasters] ([Id])
);

CREATE TABLE [SequenceNumbers] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FinancialYearStart] INTEGER NOT NULL,
    [FinancialYearEnd] INTEGER NOT NULL,
    [LastKnownVoucherNumber] INTEGER NOT NULL,
    [LastKnownReceiptNumber] INTEGER NOT NULL
);

CREATE TABLE [StaticLists] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ListItemValue] NVARCHAR NOT NULL,
    [ListType] NVARCHAR NOT NULL,
    [ListTypeDisplayName] NVARCHAR NOT NULL,
    [ListItemCode] NVARCHAR NOT NULL,
    [IsActive] BIT NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL
);

CREATE TABLE [TransactionMasters] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IsActive] BIT NOT NULL,
    [BankAccountsId] INTEGER,
    [BankDate] DATETIME,
    [Head] NVARCHAR NOT NULL,
    [TransactionModeValue] NVARCHAR NOT NULL,
    [TransactionDate] DATETIME NOT NULL,
    [TransactionAmount] DECIMAL NOT NULL,
    [Narration] NVARCHAR,
    [HeadDetailsHierarchyIdList] NVARCHAR NOT NULL,
    [HeadDetailsLeafId] INTEGER NOT NULL,
    [ExpenseApproverIdList] NVARCHAR,
    [PettyCashIdList] NVARCHAR,
    [VoucherReceiptNumber] INTEGER,
    [VoucherReceiptPrefix] NVARCHAR,
    [VoucherReceiptPrintedOn] DATETIME,
    [InvoiceOrBillNumber] NVARCHAR,
    [PONumber] NVARCHAR,
    [CreatedBy] NVARCHAR NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    FOREIGN KEY ([BankAccountsId]) REFERENCES [BankAccounts] ([Id])
);

CREATE TABLE [TransactionMasterChequeDetails] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransactionMasterId] INTEGER,
    [IsActive] BIT NOT NULL,
    [ChequeAmount] DECIMAL NOT NULL,
    [ChequeDate] DATETIME,
    [ChequeDrawnOnBank] NVARCHAR,
    [ChequeNumber] INTEGER,
    [ChequeStatus] NVARCHAR,
    [Narration] NVARCHAR,
    [ScannedChequeImagePath] NVARCHAR,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    FOREIGN KEY ([TransactionMasterId]) REFERENCES [TransactionMasters] ([Id])
);

CREATE TABLE [TransactionMasterChequeDetailsHistories] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransactionMasterHistoryId] INTEGER NOT NULL,
    [TransactionMasterChequeDetailsId] INTEGER NOT NULL,
    [TransactionMasterId] INTEGER,
    [ChequeAmount] DECIMAL NOT NULL,
    [ChequeDate] DATETIME,
    [ChequeDrawnOnBank] NVARCHAR,
    [ChequeNumber] INTEGER,
    [ChequeStatus] NVARCHAR,
    [Narration] NVARCHAR,
    [IsActive] BIT NOT NULL,
    [IsDeleted] BIT NOT NULL,
    [ActionTaken] NVARCHAR NOT NULL,
    [ChangedFields] INTEGER NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL,
    FOREIGN KEY ([TransactionMasterHistoryId]) REFERENCES [TransactionMasterHistories] ([Id])
);

CREATE TABLE [TransactionMasterHistories] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransactionMasterId] INTEGER NOT NULL,
    [IsActive] BIT NOT NULL,
    [IsDeleted] BIT NOT NULL,
    [BankAccountsId] INTEGER,
    [BankDate] DATETIME,
    [Head] NVARCHAR NOT NULL,
    [TransactionModeValue] NVARCHAR NOT NULL,
    [TransactionDate] DATETIME NOT NULL,
    [TransactionAmount] DECIMAL NOT NULL,
    [Narration] NVARCHAR,
    [HeadDetailsHierarchyIdList] NVARCHAR NOT NULL,
    [HeadDetailsLeafId] INTEGER NOT NULL,
    [ExpenseApproverIdList] NVARCHAR,
    [PettyCashIdList] NVARCHAR,
    [VoucherReceiptNumber] INTEGER,
    [VoucherReceiptPrefix] NVARCHAR,
    [VoucherReceiptPrintedOn] DATETIME,
    [InvoiceOrBillNumber] NVARCHAR,
    [PONumber] NVARCHAR,
    [ActionTaken] NVARCHAR NOT NULL,
    [ChangedFields] INTEGER NOT NULL,
    [CreatedBy] NVARCHAR NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [UpdatedBy] NVARCHAR NOT NULL,
    [UpdatedDate] DATETIME NOT NULL
);

CREATE TABLE [TransactionTypes] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ParentId] INTEGER NOT NULL,
    [Name] NVARCHAR NOT NULL
);

CREATE TABLE [UserProfiles] (
    [UserId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserName] NVARCHAR NOT NULL
);

CREATE TABLE [webpages_Membership] (
    [UserId] INTEGER NOT NULL,
    [CreateDate] DATETIME,
    [ConfirmationToken] NVARCHAR,
    [IsConfirmed] BIT,
    [LastPasswordFailureDate] DATETIME,
    [PasswordFailuresSinceLastSuccess] INTEGER NOT NULL,
    [Password] NVARCHAR NOT NULL,
    [PasswordChangedDate] DATETIME,
    [PasswordSalt] NVARCHAR NOT NULL,
    [PasswordVerificationToken] NVARCHAR,
    [PasswordVerificationTokenExpirationDate] DATETIME,
    PRIMARY KEY ([UserId])
);

CREATE TABLE [webpages_OAuthMembership] (
    [Provider] NVARCHAR NOT NULL,
    [ProviderUserId] NVARCHAR NOT NULL,
    [UserId] INTEGER NOT NULL,
    PRIMARY KEY ([Provider], [ProviderUserId])
);

CREATE TABLE [webpages_Roles] (
    [RoleId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoleName] NVARCHAR NOT NULL
);

CREATE TABLE [webpages_UsersInRoles] (
    [UserId] INTEGER NOT NULL REFERENCES [UserProfiles] ([UserId]),
    [RoleId] INTEGER NOT NULL REFERENCES [webpages_Roles] ([RoleId]),
    PRIMARY KEY ([UserId], [RoleId])
);

INSERT INTO [StaticLists] ([ListType], [ListTypeDisplayName], [ListItemCode], [ListItemValue], [IsActive], [CreatedDate], [CreatedBy], [UpdatedDate], [UpdatedBy]) VALUES
    ('head', 'Head', 'head_expense', 'Expense', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('head', 'Head', 'head_income', 'Income', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('transactionmode', 'Transaction mode', 'transaction_mode_cash', 'Cash', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('transactionmode', 'Transaction mode', 'transaction_mode_cheque', 'Cheque', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('transactionmode', 'Transaction mode', 'transaction_mode_pettycashwithdrawal', 'Petty cash withdrawal', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('bankname', 'Bank name', 'bankname_city', 'City Bank', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('chequestatus', 'Cheque status', 'chequestatus_issued', 'Issued', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('chequestatus', 'Cheque status', 'chequestatus_cleared', 'Cleared', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system'),
    ('doctype', 'Document type', 'doctype_bill', 'Bill', 1, '2024-04-01 00:00:00', 'system', '2024-04-01 00:00:00', 'system');

-- The root head (ParentId -1) and the two top-level heads under it.
INSERT INTO [TransactionTypes] ([Id], [ParentId], [Name]) VALUES
    (1, -1, 'Heads'),
    (2, 1, 'Income'),
    (3, 1, 'Expense');
