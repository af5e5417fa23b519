// LINQ to SQL mapping of the program's database (what a .dbml designer generates), so that
// winAddNewDataBase can create it on a SQL Server with CreateDatabase. Each table and column is
// the one winLoginUserNamePass creates in Access, in the same order (select * reads columns by
// position), plus GartevelPath. Access types map as: autoincrement -> Int IDENTITY (primary key),
// int/INTEGER -> Int, varchar(255) -> NVarChar(255), LongText -> NVarChar(MAX), DateTime ->
// DateTime, YesNo -> Bit NOT NULL DEFAULT 0 (Access stores No when an insert leaves it out).
// StepCreateM.id is an identity because on SQL Server rows are added without an id.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SendMessageProject
{
    public partial class DataClasses1DataContext : DataContext
    {
        private static MappingSource mappingSource = new AttributeMappingSource();

        public DataClasses1DataContext(string connection) : base(connection, mappingSource)
        {
        }

        public Table<Config> Configs
        {
            get { return GetTable<Config>(); }
        }

        public Table<Group> Groups
        {
            get { return GetTable<Group>(); }
        }

        public Table<Contact> Contacts
        {
            get { return GetTable<Contact>(); }
        }

        public Table<CustomerM> CustomerMs
        {
            get { return GetTable<CustomerM>(); }
        }

        public Table<StepCreateM> StepCreateMs
        {
            get { return GetTable<StepCreateM>(); }
        }

        public Table<RegionM> RegionMs
        {
            get { return GetTable<RegionM>(); }
        }

        public Table<AccountTypeM> AccountTypeMs
        {
            get { return GetTable<AccountTypeM>(); }
        }

        public Table<RegionPostallCode> RegionPostallCodes
        {
            get { return GetTable<RegionPostallCode>(); }
        }

        public Table<Secretary> Secretaries
        {
            get { return GetTable<Secretary>(); }
        }

        public Table<SecretaryAdmin> SecretaryAdmins
        {
            get { return GetTable<SecretaryAdmin>(); }
        }

        public Table<AccessUser> AccessUsers
        {
            get { return GetTable<AccessUser>(); }
        }

        public Table<MessageFrame> MessageFrames
        {
            get { return GetTable<MessageFrame>(); }
        }

        public Table<Poll> Polls
        {
            get { return GetTable<Poll>(); }
        }

        public Table<AsanPath> AsanPaths
        {
            get { return GetTable<AsanPath>(); }
        }

        public Table<GartevelPath> GartevelPaths
        {
            get { return GetTable<GartevelPath>(); }
        }

        public Table<AsanGroup> AsanGroups
        {
            get { return GetTable<AsanGroup>(); }
        }

        public Table<AsanGroupDetails> AsanGroupDetails
        {
            get { return GetTable<AsanGroupDetails>(); }
        }

        public Table<AsanGroupPath> AsanGroupPaths
        {
            get { return GetTable<AsanGroupPath>(); }
        }

        public Table<AllMesageSend> AllMesageSends
        {
            get { return GetTable<AllMesageSend>(); }
        }

        public Table<AllMesageRecive> AllMesageRecives
        {
            get { return GetTable<AllMesageRecive>(); }
        }

        public Table<SecretarySendMessage> SecretarySendMessages
        {
            get { return GetTable<SecretarySendMessage>(); }
        }

        public Table<SecretarySendMessageAdmin> SecretarySendMessageAdmins
        {
            get { return GetTable<SecretarySendMessageAdmin>(); }
        }

        public Table<SecretaryReciveMessageAdmin> SecretaryReciveMessageAdmins
        {
            get { return GetTable<SecretaryReciveMessageAdmin>(); }
        }

        public Table<SendMessagePoll> SendMessagePolls
        {
            get { return GetTable<SendMessagePoll>(); }
        }

        public Table<ReciveMessagePoll> ReciveMessagePolls
        {
            get { return GetTable<ReciveMessagePoll>(); }
        }
    }

    [Table(Name = "dbo.Config")]
    public partial class Config
    {
        [Column(DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string FullName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Value { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Tell { get; set; }
    }

    [Table(Name = "dbo.Group")]
    public partial class Group
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string FullName { get; set; }
    }

    [Table(Name = "dbo.Contact")]
    public partial class Contact
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "Int")]
        public int? GroupId { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string FullName { get; set; }
        [Column(DbType = "Int")]
        public int? Mahiat { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string WebSite { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Email { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Mob1 { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Mob2 { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Tell { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Fax { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? BirthDate { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string PostalCode { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string Address { get; set; }
    }

    [Table(Name = "dbo.CustomerM")]
    public partial class CustomerM
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string CustomerName { get; set; }
        [Column(DbType = "Int")]
        public int? AccountTypeId { get; set; }
        [Column(DbType = "Int")]
        public int? RegionId { get; set; }
        [Column(DbType = "Int")]
        public int? StepTypeId { get; set; }
        [Column(DbType = "Int")]
        public int? Mahiat { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string WebSite { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Email { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Mob1 { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Mob2 { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Mob3 { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Tell { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Fax { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? BirthDate { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string PostalCode { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string Address { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSet { get; set; }
    }

    [Table(Name = "dbo.StepCreateM")]
    public partial class StepCreateM
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string StepName { get; set; }
    }

    [Table(Name = "dbo.RegionM")]
    public partial class RegionM
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string RegionName { get; set; }
    }

    [Table(Name = "dbo.AccountTypeM")]
    public partial class AccountTypeM
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Type { get; set; }
    }

    [Table(Name = "dbo.RegionPostallCode")]
    public partial class RegionPostallCode
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string PostallCode { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string RegionName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ActiveNumber { get; set; }
    }

    [Table(Name = "dbo.Secretary")]
    public partial class Secretary
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Name { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string AnswerMSG { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Active { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Psw { get; set; }
    }

    [Table(Name = "dbo.SecretaryAdmin")]
    public partial class SecretaryAdmin
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Name { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Active { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string BankId { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Psw { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string AdminMob { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string AsanPath { get; set; }
    }

    [Table(Name = "dbo.AccessUser")]
    public partial class AccessUser
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ComponentName { get; set; }
        [Column(DbType = "Int")]
        public int? UserId { get; set; }
    }

    [Table(Name = "dbo.MessageFrame")]
    public partial class MessageFrame
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Title { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string Message { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSet { get; set; }
    }

    [Table(Name = "dbo.Poll")]
    public partial class Poll
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Active { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string PollName { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string QuestionAndAnswer { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? ExpireDate { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool MultiAnswerFromOne { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool ConfirmSendTrue { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ConfirmTexture { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool SenderForFalse { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string FalseSmsTexture { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSet { get; set; }
    }

    [Table(Name = "dbo.AsanPath")]
    public partial class AsanPath
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Path { get; set; }
    }

    [Table(Name = "dbo.GartevelPath")]
    public partial class GartevelPath
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Path { get; set; }
    }

    [Table(Name = "dbo.AsanGroup")]
    public partial class AsanGroup
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string GroupName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Path { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string User { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSet { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Refer { get; set; }
    }

    [Table(Name = "dbo.AsanGroupDetails")]
    public partial class AsanGroupDetails
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Code { get; set; }
        [Column(DbType = "Int")]
        public int? GroupId { get; set; }
    }

    [Table(Name = "dbo.AsanGroupPath")]
    public partial class AsanGroupPath
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string GroupName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Path { get; set; }
    }

    [Table(Name = "dbo.AllMesageSend")]
    public partial class AllMesageSend
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string CodePaygiri { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string User { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveNumber { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSend { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Resault { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string Property { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string CodeId { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Doc { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string DateSare { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool SendWithBirthDate { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string BirthDate { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string TimeSend { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool DayAndYesterDay { get; set; }
    }

    [Table(Name = "dbo.AllMesageRecive")]
    public partial class AllMesageRecive
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string SenderName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string SenderNumber { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateRecive { get; set; }
    }

    [Table(Name = "dbo.SecretarySendMessage")]
    public partial class SecretarySendMessage
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Flag { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string CodePaygiri { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string SecretaryName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveNumber { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSend { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string State { get; set; }
    }

    [Table(Name = "dbo.SecretarySendMessageAdmin")]
    public partial class SecretarySendMessageAdmin
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Flag { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string CodePaygiri { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string SecretaryName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveNumber { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSend { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string State { get; set; }
    }

    [Table(Name = "dbo.SecretaryReciveMessageAdmin")]
    public partial class SecretaryReciveMessageAdmin
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string SecretaryName { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveNumber { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateRecive { get; set; }
    }

    [Table(Name = "dbo.SendMessagePoll")]
    public partial class SendMessagePoll
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool Flag { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "Int")]
        public int? idPoll { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string SendNumber { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string CodePayGiri { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateSend { get; set; }
    }

    [Table(Name = "dbo.ReciveMessagePoll")]
    public partial class ReciveMessagePoll
    {
        [Column(DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column(DbType = "NVarChar(MAX)")]
        public string MessageText { get; set; }
        [Column(DbType = "Int")]
        public int? idPoll { get; set; }
        [Column(DbType = "NVarChar(255)")]
        public string ReciveNumber { get; set; }
        [Column(DbType = "Bit NOT NULL DEFAULT 0")]
        public bool FlagTrueRecive { get; set; }
        [Column(DbType = "DateTime")]
        public DateTime? DateRecive { get; set; }
    }
}
