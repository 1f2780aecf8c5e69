-- The tables of the business modules (INV_: purchase, sales, stock and payments; OA_: meeting
-- rooms and books) that the rules of EVTARIA.BPMN.Business (INVBusinessRule, OABusinessRule), EVTARIA.BPMN.Web's inventory count
-- (DataMan) and EVTARIA.SCM's InventoryAnalysis read and write, with the columns their SQL names. Loaded
-- after Tables.sql and Schema.sql.

-- currencies; a bill shows Name(Rate), a payment choice Number(Rate)
CREATE TABLE [dbo].[INV_Currency](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    [Rate] decimal(18,4) NULL,
    CONSTRAINT [PK_INV_Currency] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- warehouses; the inventory count finds them by Name
CREATE TABLE [dbo].[INV_WareHouse](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    CONSTRAINT [PK_INV_WareHouse] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- goods; the inventory count finds them by AutoNum and prices out-bound lines at OutPrice
CREATE TABLE [dbo].[INV_Material](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [Name] nvarchar(100) NULL,
    [OutPrice] decimal(18,4) NULL,
    [TypeID] int NULL,
    [PropID] int NULL,
    CONSTRAINT [PK_INV_Material] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- running stock of a material (MaterialID) in a warehouse (WID): one row per date with a movement, Balance as of that date
CREATE TABLE [dbo].[INV_MaterialBalance](
    [ID] int IDENTITY(1,1) NOT NULL,
    [MaterialID] int NOT NULL,
    [WID] int NOT NULL,
    [BDate] datetime NOT NULL,
    [Balance] decimal(18,2) NOT NULL,
    CONSTRAINT [PK_INV_MaterialBalance] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- projects: planned income and cost against what the bills add up to
CREATE TABLE [dbo].[INV_Project](
    [ID] int IDENTITY(1,1) NOT NULL,
    [PreIncome] decimal(18,2) NULL,
    [ProCost] decimal(18,2) NULL,
    [IncomeDiff] decimal(18,2) NULL,
    [CostOver] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_Project] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- opening balances of partners (PID) by business type (BID: 1/3 receivable, 2 pre-received, 4/6 payable, 5 prepaid) and currency (CID)
CREATE TABLE [dbo].[INV_PartnersInitBalance](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [BDate] datetime NULL,
    [PID] int NULL,
    [BID] int NULL,
    [CID] int NULL,
    [Amount] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    [Status] int NOT NULL DEFAULT 0,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_PartnersInitBalance] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- opening balances of accounts (AID) by currency (CID)
CREATE TABLE [dbo].[INV_FinancialInitBalance](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AID] int NULL,
    [CID] int NULL,
    CONSTRAINT [PK_INV_FinancialInitBalance] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- purchase orders
CREATE TABLE [dbo].[INV_PurchaseOrder](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [PDate] datetime NULL,
    [PID] int NULL,
    [EmpID] int NULL,
    [SupplyID] int NULL,
    [JHDate] datetime NULL,
    [CurrencyID] int NULL,
    [InvNo] nvarchar(50) NULL,
    [SendTo] nvarchar(200) NULL,
    [Note] nvarchar(500) NULL,
    [Discount] decimal(18,2) NULL,
    [Total] decimal(18,2) NULL,
    [PayMode] int NULL,
    [PayCondition] nvarchar(200) NULL,
    [Period] int NULL,
    [DueDate] datetime NULL,
    [Creator] int NULL,
    CONSTRAINT [PK_INV_PurchaseOrder] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- purchase order lines
CREATE TABLE [dbo].[INV_OrderDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrderID] int NULL,
    [ProductID] int NULL,
    [WarehouseID] int NULL,
    [Amount] decimal(18,2) NULL,
    [Price] decimal(18,4) NULL,
    [Discount] decimal(18,2) NULL,
    [TaxRate] decimal(18,2) NULL,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_OrderDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- purchase bills; OrderNo is the AutoNum of the order it was made from, Status counts the payments drawn on it
CREATE TABLE [dbo].[INV_PurchaseBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [PDate] datetime NULL,
    [PID] int NULL,
    [EmpID] int NULL,
    [SupplyID] int NULL,
    [JHDate] datetime NULL,
    [CurrencyID] int NULL,
    [InvNo] nvarchar(50) NULL,
    [SendTo] nvarchar(200) NULL,
    [Note] nvarchar(500) NULL,
    [Discount] decimal(18,2) NULL,
    [Total] decimal(18,2) NULL,
    [PayMode] int NULL,
    [PayCondition] nvarchar(200) NULL,
    [Period] int NULL,
    [DueDate] datetime NULL,
    [Creator] int NULL,
    [OrderNo] nvarchar(50) NULL,
    [Status] int NOT NULL DEFAULT 0,
    [HasPay] decimal(18,2) NULL,
    [NeedPay] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_PurchaseBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- purchase bill lines
CREATE TABLE [dbo].[INV_PurchaseDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [BillID] int NULL,
    [ProductID] int NULL,
    [WarehouseID] int NULL,
    [Amount] decimal(18,2) NULL,
    [Price] decimal(18,4) NULL,
    [Discount] decimal(18,2) NULL,
    [TaxRate] decimal(18,2) NULL,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_PurchaseDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- purchase returns
CREATE TABLE [dbo].[INV_ReturnPurBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [PDate] datetime NULL,
    [PID] int NULL,
    [Total] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_ReturnPurBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- sale orders
CREATE TABLE [dbo].[INV_SaleOrder](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [PDate] datetime NULL,
    [PID] int NULL,
    [EmpID] int NULL,
    [ClientID] int NULL,
    [JHDate] datetime NULL,
    [CurrencyID] int NULL,
    [InvNo] nvarchar(50) NULL,
    [SendTo] nvarchar(200) NULL,
    [Note] nvarchar(500) NULL,
    [Discount] decimal(18,2) NULL,
    [Total] decimal(18,2) NULL,
    [RecMode] int NULL,
    [RecCondition] nvarchar(200) NULL,
    [Period] int NULL,
    [DueDate] datetime NULL,
    [Creator] int NULL,
    CONSTRAINT [PK_INV_SaleOrder] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- sale order lines
CREATE TABLE [dbo].[INV_SaleDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrderID] int NULL,
    [ProductID] int NULL,
    [WarehouseID] int NULL,
    [Amount] decimal(18,2) NULL,
    [Price] decimal(18,4) NULL,
    [Discount] decimal(18,2) NULL,
    [TaxRate] decimal(18,2) NULL,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_SaleDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- sale bills; OrderNo is the AutoNum of the order it was made from, Status counts the receipts drawn on it
CREATE TABLE [dbo].[INV_SaleBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [PDate] datetime NULL,
    [PID] int NULL,
    [EmpID] int NULL,
    [ClientID] int NULL,
    [JHDate] datetime NULL,
    [CurrencyID] int NULL,
    [InvNo] nvarchar(50) NULL,
    [SendTo] nvarchar(200) NULL,
    [Note] nvarchar(500) NULL,
    [Discount] decimal(18,2) NULL,
    [Total] decimal(18,2) NULL,
    [RecMode] int NULL,
    [RecCondition] nvarchar(200) NULL,
    [Period] int NULL,
    [DueDate] datetime NULL,
    [Creator] int NULL,
    [OrderNo] nvarchar(50) NULL,
    [Status] int NOT NULL DEFAULT 0,
    [HasRec] decimal(18,2) NULL,
    [NeedPay] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_SaleBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- sale bill lines
CREATE TABLE [dbo].[INV_SaleBillDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [BillID] int NULL,
    [ProductID] int NULL,
    [WarehouseID] int NULL,
    [Amount] decimal(18,2) NULL,
    [Price] decimal(18,4) NULL,
    [Discount] decimal(18,2) NULL,
    [TaxRate] decimal(18,2) NULL,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_SaleBillDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- sale returns
CREATE TABLE [dbo].[INV_ReturnSaleBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [PDate] datetime NULL,
    [PID] int NULL,
    [Total] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_ReturnSaleBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- fee (expense) bills
CREATE TABLE [dbo].[INV_FeeBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [CDate] datetime NULL,
    [SupplyID] int NULL,
    [CID] int NULL,
    [ProjectID] int NULL,
    [Amount] decimal(18,2) NULL,
    [NeedPay] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    [Status] int NOT NULL DEFAULT 0,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_FeeBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- other receivables
CREATE TABLE [dbo].[INV_RecOtherBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [CDate] datetime NULL,
    [ClientID] int NULL,
    [CID] int NULL,
    [ProjectID] int NULL,
    [Amount] decimal(18,2) NULL,
    [NeedPay] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    [Status] int NOT NULL DEFAULT 0,
    [Note] nvarchar(500) NULL,
    CONSTRAINT [PK_INV_RecOtherBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- payment bills; what is left of a payment (Balance) prepays later bills
CREATE TABLE [dbo].[INV_PayBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [CDate] datetime NULL,
    [SupplyID] int NULL,
    [CID] int NULL,
    [Total] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    [MixCurrency] bit NOT NULL DEFAULT 0,
    [Status] int NOT NULL DEFAULT 0,
    CONSTRAINT [PK_INV_PayBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- receipt bills; what is left of a receipt (Balance) pays later bills
CREATE TABLE [dbo].[INV_RecBill](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AutoNum] nvarchar(50) NULL,
    [CDate] datetime NULL,
    [ClientID] int NULL,
    [CID] int NULL,
    [Total] decimal(18,2) NULL,
    [Balance] decimal(18,2) NULL,
    [MixCurrency] bit NOT NULL DEFAULT 0,
    [Status] int NOT NULL DEFAULT 0,
    CONSTRAINT [PK_INV_RecBill] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- what a payment bill (FeeID) pays of a bill (BillID; Type 0 purchase bill, 1 fee bill, 2 opening balance)
CREATE TABLE [dbo].[INV_BillPayDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FeeID] int NULL,
    [BillID] int NULL,
    [Type] int NULL,
    [Amount] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_BillPayDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- what a receipt bill (FeeID) receives of a bill (BillID; Type 0 sale bill, 1 other receivable, 2 opening balance)
CREATE TABLE [dbo].[INV_BillRecDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FeeID] int NULL,
    [BillID] int NULL,
    [Type] int NULL,
    [Amount] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_BillRecDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- the accounts a bill is settled through (AType 0: account MID) and the prepayments it draws on (AType 1)
CREATE TABLE [dbo].[INV_MultiAccountDealDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [BillID] int NULL,
    [AType] int NULL,
    [MID] int NULL,
    [Amount] decimal(18,2) NULL,
    [PayMode] int NULL,
    [RefNo] nvarchar(50) NULL,
    CONSTRAINT [PK_INV_MultiAccountDealDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- lines of other in-bound bills
CREATE TABLE [dbo].[INV_OtherInWhDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [WarehouseID] int NULL,
    [MaterialID] int NULL,
    [Price] decimal(18,4) NULL,
    [Amount] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_OtherInWhDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- lines of other out-bound bills
CREATE TABLE [dbo].[INV_OtherOutWhDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [WarehouseID] int NULL,
    [MaterialID] int NULL,
    [Price] decimal(18,4) NULL,
    [Amount] decimal(18,2) NULL,
    CONSTRAINT [PK_INV_OtherOutWhDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- meeting room bookings
CREATE TABLE [dbo].[OA_ReserveRoom](
    [ID] int IDENTITY(1,1) NOT NULL,
    [RoomID] int NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    CONSTRAINT [PK_OA_ReserveRoom] PRIMARY KEY CLUSTERED ([ID])
)
GO

-- library books: Amount copies, HasBorrowCount lent
CREATE TABLE [dbo].[OA_Book](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Amount] int NULL,
    [HasBorrowCount] int NULL,
    [Forbidden] bit NOT NULL DEFAULT 0,
    CONSTRAINT [PK_OA_Book] PRIMARY KEY CLUSTERED ([ID])
)
GO
