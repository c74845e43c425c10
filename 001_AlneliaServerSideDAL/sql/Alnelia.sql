-- Alnelia database schema (SQL Server). The columns, keys and defaults are the ones the DAL and
-- the LINQ to SQL models read and write; int and bit columns default to 0.

CREATE TABLE [dbo].[ApplyJob] (
    [ApplyJobId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [JobId] INT NOT NULL DEFAULT 0,
    [Status] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModiyTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Appraise] (
    [AppraiseId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Appraiser] INT NOT NULL DEFAULT 0,
    [Assessment] INT NOT NULL DEFAULT 0,
    [Type] INT NOT NULL DEFAULT 0,
    [Tag] NVARCHAR(200) NULL,
    [Score] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[AppraiseInfo] (
    [AppraiseInfoId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Appraiser] INT NOT NULL DEFAULT 0,
    [Assessment] INT NOT NULL DEFAULT 0,
    [NextTime] DATETIME NULL,
    [IsCommunicate] BIT NOT NULL DEFAULT 0,
    [IsCooperate] BIT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[CandidateBaseInfo] (
    [BaseInfoId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [Name] NVARCHAR(20) NULL,
    [Gender] INT NOT NULL DEFAULT 0,
    [Bright] NVARCHAR(200) NULL,
    [Introduce] NVARCHAR(4000) NULL,
    [Education] INT NOT NULL DEFAULT 0,
    [Experience] INT NOT NULL DEFAULT 0,
    [JobStatus] INT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[City] (
    [CityId] INT NOT NULL PRIMARY KEY,
    [Name] NVARCHAR(50) NOT NULL,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [ParentId] INT NOT NULL DEFAULT 0,
    [Type] INT NOT NULL DEFAULT 0,
    [Level] INT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Company] (
    [CompanyId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Phase] INT NOT NULL DEFAULT 0,
    [Scale] INT NOT NULL DEFAULT 0,
    [BusinessLicence] VARCHAR(200) NULL,
    [BrightPoints] NVARCHAR(2000) NULL,
    [Description] NVARCHAR(4000) NULL,
    [Tag] VARCHAR(200) NULL,
    [Url] VARCHAR(200) NULL,
    [Status] INT NOT NULL DEFAULT 0,
    [IsContract] BIT NOT NULL DEFAULT 0,
    [IsPay] BIT NOT NULL DEFAULT 0,
    [CompanyName] NVARCHAR(200) NULL,
    [Commision] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [AuditTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [DisplayName] NVARCHAR(50) NULL,
    [Logo] VARCHAR(200) NULL,
    [ProvinceId] INT NOT NULL DEFAULT 0,
    [CityId] INT NOT NULL DEFAULT 0,
    [CountryId] INT NOT NULL DEFAULT 0,
    [Property] INT NOT NULL DEFAULT 0,
    [Address] NVARCHAR(200) NULL
);

CREATE TABLE [dbo].[CompanyIndustry] (
    [CompanyIndustryId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CompanyId] INT NOT NULL DEFAULT 0,
    [IndustryId] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Education] (
    [EducationId] INT NOT NULL PRIMARY KEY,
    [EducationName] NVARCHAR(50) NOT NULL,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[EducationExperience] (
    [ExperienceId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BaseInfoId] INT NOT NULL DEFAULT 0,
    [SchoolName] NVARCHAR(50) NULL,
    [Major] NVARCHAR(100) NULL,
    [Education] INT NOT NULL DEFAULT 0,
    [StartDate] DATETIME NULL,
    [EndDate] DATETIME NULL,
    [Order] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExchangeCard] (
    [ExchangeCardId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [Originator] INT NOT NULL DEFAULT 0,
    [Sendee] INT NOT NULL DEFAULT 0,
    [Type] INT NOT NULL DEFAULT 0,
    [Status] INT NOT NULL DEFAULT 0,
    [ExpectPosition] NVARCHAR(200) NULL,
    [CityId] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [ExpectCompany] NVARCHAR(200) NULL,
    [ExpectSalary] NVARCHAR(200) NULL,
    [PushStatus] INT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExpectCity] (
    [ExpectCityId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RelationId] INT NOT NULL DEFAULT 0,
    [CityId] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExpectIndustry] (
    [ExpectIndustryId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RelationId] INT NOT NULL DEFAULT 0,
    [IndustryId] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExpectJobType] (
    [ExpectJobTypeId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RelationId] INT NOT NULL DEFAULT 0,
    [JobTypeId] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExpectLanguage] (
    [ExpectLanguageId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RelationId] INT NOT NULL DEFAULT 0,
    [LanguageId] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExpectSalary] (
    [ExpectSalaryId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RelationId] INT NOT NULL DEFAULT 0,
    [Salary] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ExpectSkill] (
    [ExpectSkillId] INT NOT NULL DEFAULT 0,
    [RelationId] INT NOT NULL DEFAULT 0,
    [SkillName] VARCHAR(50) NULL,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Expectation] (
    [ExpectationId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BaseInfoId] INT NOT NULL DEFAULT 0,
    [JobType] VARCHAR(50) NULL,
    [Position] NVARCHAR(100) NULL,
    [ExpectedSalary] INT NOT NULL DEFAULT 0,
    [ProvinceId] INT NOT NULL DEFAULT 0,
    [CityId] INT NOT NULL DEFAULT 0,
    [CourtyId] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[FollowJob] (
    [FollowJobId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [JobId] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Industry] (
    [IndustryId] INT NOT NULL PRIMARY KEY,
    [IndustryName] NVARCHAR(50) NOT NULL,
    [ParentId] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[JPushRegister] (
    [JPushRegisterId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RegisterId] VARCHAR(50) NULL,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NOT NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[JobCandidate] (
    [JobCandidateId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JobId] INT NOT NULL DEFAULT 0,
    [TalentId] INT NOT NULL DEFAULT 0,
    [SearchId] INT NOT NULL DEFAULT 0,
    [Tag] INT NOT NULL DEFAULT 0,
    [Status] INT NOT NULL DEFAULT 0,
    [Reason] NVARCHAR(4000) NULL,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL
);

CREATE TABLE [dbo].[JobOpenHeadhunter] (
    [OpenId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JobPositionId] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[JobPosition] (
    [JobId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CityId] INT NOT NULL DEFAULT 0,
    [CountryId] INT NOT NULL DEFAULT 0,
    [Salary] INT NOT NULL DEFAULT 0,
    [ReactionTime] INT NOT NULL DEFAULT 0,
    [Experience] INT NOT NULL DEFAULT 0,
    [Education] INT NOT NULL DEFAULT 0,
    [Language] VARCHAR(50) NULL,
    [LanguageName] NVARCHAR(100) NULL,
    [ServiceMode] INT NOT NULL DEFAULT 0,
    [PayModel] INT NOT NULL DEFAULT 0,
    [JobName] NVARCHAR(200) NULL,
    [PayPercent] INT NOT NULL DEFAULT 0,
    [PayMoney] INT NOT NULL DEFAULT 0,
    [ExpenseReport] INT NOT NULL DEFAULT 0,
    [OpenModel] INT NOT NULL DEFAULT 0,
    [Description] NVARCHAR(4000) NULL,
    [Requirement] NVARCHAR(4000) NULL,
    [ReceiptType] INT NOT NULL DEFAULT 0,
    [ReceiptTitle] NVARCHAR(100) NULL,
    [ReceiptContent] NVARCHAR(200) NULL,
    [CreateTime] DATETIME NULL,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [ModifyTime] DATETIME NULL,
    [PublishTime] DATETIME NULL,
    [AuditTime] DATETIME NULL,
    [Status] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [CompanyId] INT NOT NULL DEFAULT 0,
    [Report] NVARCHAR(50) NULL,
    [Department] VARCHAR(200) NULL,
    [Members] INT NOT NULL DEFAULT 0,
    [Recruitment] INT NOT NULL DEFAULT 0,
    [ProvinceId] INT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[JobType] (
    [JobTypeId] INT NOT NULL PRIMARY KEY,
    [ParentId] INT NOT NULL DEFAULT 0,
    [JobTypeName] NVARCHAR(50) NOT NULL,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[JobTypeRelation] (
    [JobTypeRelationId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JobId] INT NOT NULL DEFAULT 0,
    [JobTypeId] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ProjectExperience] (
    [ProjectId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Performance] VARCHAR(4000) NULL,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [BaseInfoId] INT NOT NULL DEFAULT 0,
    [ProjectName] NVARCHAR(100) NULL,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL,
    [CompanyName] NVARCHAR(100) NULL,
    [Position] VARCHAR(100) NULL,
    [Description] NVARCHAR(4000) NULL,
    [Responsibility] VARCHAR(4000) NULL
);

CREATE TABLE [dbo].[RecommendTalent] (
    [RecommendId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TalentPoolId] INT NOT NULL DEFAULT 0,
    [Name] NVARCHAR(50) NULL,
    [Phone] NVARCHAR(50) NULL,
    [Email] NVARCHAR(100) NULL,
    [Gender] INT NOT NULL DEFAULT 0,
    [Company] NVARCHAR(200) NULL,
    [Position] NVARCHAR(100) NULL,
    [City] NVARCHAR(50) NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ResumeOpen] (
    [ResumeOpenId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BaseInfoIdId] INT NOT NULL DEFAULT 0,
    [Opener] INT NOT NULL DEFAULT 0,
    [BeOpen] INT NOT NULL DEFAULT 0,
    [Status] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[ShareCard] (
    [ShareId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] NVARCHAR(50) NULL,
    [Avatar] VARCHAR(200) NULL,
    [Position] NVARCHAR(50) NULL,
    [Company] NVARCHAR(50) NULL,
    [Weixin] VARCHAR(50) NULL,
    [Phone] VARCHAR(50) NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[SmsContent] (
    [SmsId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Sender] INT NOT NULL DEFAULT 0,
    [Receiver] INT NOT NULL DEFAULT 0,
    [Phone] NVARCHAR(50) NULL,
    [Content] NVARCHAR(1000) NULL,
    [Type] INT NOT NULL DEFAULT 0,
    [Status] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [SendTime] DATETIME NULL,
    [ReplyTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Tag] (
    [TagId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TagName] NVARCHAR(200) NULL,
    [RelationId] INT NOT NULL DEFAULT 0,
    [Type] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[TalentPool] (
    [TalentPoolId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [AdvisorId] INT NOT NULL DEFAULT 0,
    [Name] NVARCHAR(50) NULL,
    [ContactPosition] NVARCHAR(100) NULL,
    [Phone] NVARCHAR(50) NULL,
    [Email] NVARCHAR(100) NULL,
    [Gender] INT NOT NULL DEFAULT 0,
    [Source] NVARCHAR(100) NULL,
    [Company] NVARCHAR(200) NULL,
    [Position] NVARCHAR(100) NULL,
    [Salary] INT NOT NULL DEFAULT 0,
    [Capability] NVARCHAR(1000) NULL,
    [City] NVARCHAR(50) NULL,
    [ExpectCity] NVARCHAR(50) NULL,
    [ExpectChance] NVARCHAR(200) NULL,
    [ExpectSalary] INT NOT NULL DEFAULT 0,
    [ConsiderStartup] BIT NOT NULL DEFAULT 0,
    [ConsiderStartupReason] NVARCHAR(1000) NULL,
    [Tag] NVARCHAR(200) NULL,
    [Remark] NVARCHAR(1000) NULL,
    [WorksUrl] NVARCHAR(200) NULL,
    [Status] INT NOT NULL DEFAULT 0,
    [ContactTime] DATETIME NULL,
    [FollowupTime] DATETIME NULL,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [TalentId] INT NULL,
    [CandidateId] INT NULL
);

CREATE TABLE [dbo].[TalentRemark] (
    [TalentRemarkId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TalentId] INT NOT NULL DEFAULT 0,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [Remark] NVARCHAR(4000) NULL,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[UserCompany] (
    [UserCompanyId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [CompanyId] INT NOT NULL DEFAULT 0,
    [UserId] INT NOT NULL DEFAULT 0,
    [CompanyName] NVARCHAR(200) NULL,
    [Position] NVARCHAR(200) NULL,
    [CityId] INT NOT NULL DEFAULT 0,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL
);

CREATE TABLE [dbo].[UserEducation] (
    [UserEducationId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserId] INT NOT NULL DEFAULT 0,
    [SchoolName] NVARCHAR(500) NULL,
    [EducationId] INT NOT NULL DEFAULT 0,
    [Major] NVARCHAR(50) NULL,
    [OrderNo] INT NOT NULL DEFAULT 0,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[UserIndustry] (
    [UserIndustryId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [IndustryId] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[UserInfo] (
    [UserInfoId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Contact] NVARCHAR(200) NULL,
    [ProvinceId] INT NOT NULL DEFAULT 0,
    [CityId] INT NOT NULL DEFAULT 0,
    [CountryId] INT NOT NULL DEFAULT 0,
    [CandidateNumber] INT NOT NULL DEFAULT 0,
    [RecommendNumber] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [ModifyTime] DATETIME NULL,
    [CreateTime] DATETIME NULL,
    [UserId] INT NOT NULL DEFAULT 0,
    [Avatar] VARCHAR(100) NULL,
    [UserRole] INT NOT NULL DEFAULT 0,
    [SearchTitle] INT NOT NULL DEFAULT 0,
    [WorkingTime] INT NOT NULL DEFAULT 0,
    [ContactProvinceId] INT NOT NULL DEFAULT 0,
    [ContactCityId] INT NOT NULL DEFAULT 0,
    [ContactCountryId] INT NOT NULL DEFAULT 0,
    [Summary] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[UserJobType] (
    [UserJobTypeId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserInfoId] INT NOT NULL DEFAULT 0,
    [JobTypeId] INT NOT NULL DEFAULT 0,
    [IsDel] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [dbo].[Users] (
    [UserId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Email] VARCHAR(100) NULL,
    [Position] NVARCHAR(100) NULL,
    [BirthDate] DATETIME NULL,
    [IdentityCard] VARCHAR(50) NULL,
    [IDCardRightSite] VARCHAR(50) NULL,
    [IDCardBack] VARCHAR(50) NULL,
    [Status] INT NOT NULL DEFAULT 0,
    [CreateTime] DATETIME NULL,
    [ModifyTime] DATETIME NULL,
    [AuditTime] DATETIME NULL,
    [Phone] VARCHAR(50) NULL,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [EmailAttestation] INT NOT NULL DEFAULT 0,
    [CardAttestation] INT NOT NULL DEFAULT 0,
    [Password] VARCHAR(50) NULL,
    [Avatar] VARCHAR(100) NULL,
    [RealName] NVARCHAR(50) NULL,
    [UserCode] VARCHAR(50) NULL,
    [CardTemplate] INT NOT NULL DEFAULT 0,
    [CompanyId] INT NOT NULL DEFAULT 0,
    [CompanyName] NVARCHAR(200) NULL,
    [EnglishName] NVARCHAR(50) NULL,
    [Weixin] VARCHAR(50) NULL,
    [Telephone] VARCHAR(50) NULL
);

CREATE TABLE [dbo].[WorkExperience] (
    [ExperienceId] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsDel] BIT NOT NULL DEFAULT 0,
    [BaseInfoId] INT NOT NULL DEFAULT 0,
    [CompanyName] NVARCHAR(100) NULL,
    [Department] NVARCHAR(100) NULL,
    [Position] NVARCHAR(100) NULL,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL,
    [Order] INT NOT NULL DEFAULT 0,
    [Responsibility] NVARCHAR(4000) NULL
);
