/*
 * Holds a single T-SQL script, with {0} standing for the database name. The script creates the
 * database and sets its file growth, compatibility level and database options, then switches into
 * it and creates nine tables. GO lines separate batches, and GO is understood by SQL Server client
 * tools rather than by the server. Whatever runs the script therefore has to split it on those
 * lines and run each batch in order, because later batches depend on the database and the USE from
 * earlier ones. The column order of the Custom table here must match the positional reads in
 * CustomTable.
 */
using System;

namespace SqlDatabaseModule
{
    /// <summary>
    /// Only carries the script as an internal constant; with no instance state or methods, nothing
    /// needs to be constructed to use it.
    /// </summary>
    public sealed class CreateDatabaseScript
    {
        /// <summary>
        /// The only placeholder is {0} and the text has no other braces, so formatting it with one
        /// argument fills every occurrence. The MODIFY FILE steps rely on the default logical file
        /// names, the database name and that name plus _LOG. Respirator and Protocol are keyed on
        /// DESCRIPTION and on PROTOCOLNAME plus MODEL, so an insert repeating those values is
        /// rejected; FTrespirator and FTprotocol are keyed on their identity columns instead.
        /// FTresults and Custom have no primary key. No foreign keys are declared: FTfittest keeps
        /// RESPIRATORID, PROTID and RESULTID as plain ints and copies the person columns.
        /// ROWREVISION is set by the server on every insert and update, while CHANGEDATE defaults
        /// to the current time only on insert.
        /// </summary>
        internal const string Script = @"USE [master]
GO
CREATE DATABASE [{0}]
GO
ALTER DATABASE [{0}] MODIFY FILE
( NAME = N'{0}', MAXSIZE = UNLIMITED, FILEGROWTH = 1024KB )
GO
ALTER DATABASE [{0}] MODIFY FILE
( NAME = N'{0}_LOG', MAXSIZE = 2048GB , FILEGROWTH = 1024KB )
GO
EXEC dbo.sp_dbcmptlevel @dbname=N'{0}', @new_cmptlevel=90
GO
IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))
begin
EXEC [{0}].[dbo].[sp_fulltext_database] @action = 'enable'
end
GO
ALTER DATABASE [{0}] SET ANSI_NULL_DEFAULT OFF 
GO
ALTER DATABASE [{0}] SET ANSI_NULLS OFF 
GO
ALTER DATABASE [{0}] SET ANSI_PADDING OFF 
GO
ALTER DATABASE [{0}] SET ANSI_WARNINGS OFF 
GO
ALTER DATABASE [{0}] SET ARITHABORT OFF 
GO
ALTER DATABASE [{0}] SET AUTO_CLOSE ON 
GO
ALTER DATABASE [{0}] SET AUTO_CREATE_STATISTICS ON 
GO
ALTER DATABASE [{0}] SET AUTO_SHRINK OFF 
GO
ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS ON 
GO
ALTER DATABASE [{0}] SET CURSOR_CLOSE_ON_COMMIT OFF 
GO
ALTER DATABASE [{0}] SET CURSOR_DEFAULT  GLOBAL 
GO
ALTER DATABASE [{0}] SET CONCAT_NULL_YIELDS_NULL OFF 
GO
ALTER DATABASE [{0}] SET NUMERIC_ROUNDABORT OFF 
GO
ALTER DATABASE [{0}] SET QUOTED_IDENTIFIER OFF 
GO
ALTER DATABASE [{0}] SET RECURSIVE_TRIGGERS OFF 
GO
ALTER DATABASE [{0}] SET  ENABLE_BROKER 
GO
ALTER DATABASE [{0}] SET AUTO_UPDATE_STATISTICS_ASYNC OFF 
GO
ALTER DATABASE [{0}] SET DATE_CORRELATION_OPTIMIZATION OFF 
GO
ALTER DATABASE [{0}] SET TRUSTWORTHY OFF 
GO
ALTER DATABASE [{0}] SET ALLOW_SNAPSHOT_ISOLATION OFF 
GO
ALTER DATABASE [{0}] SET PARAMETERIZATION SIMPLE 
GO
ALTER DATABASE [{0}] SET  READ_WRITE 
GO
ALTER DATABASE [{0}] SET RECOVERY SIMPLE 
GO
ALTER DATABASE [{0}] SET  MULTI_USER 
GO
ALTER DATABASE [{0}] SET PAGE_VERIFY CHECKSUM  
GO
ALTER DATABASE [{0}] SET DB_CHAINING OFF 

USE [{0}]
GO
/****** Object:  Table [dbo].[Respirator]    Script Date: 11/22/2013 14:01:07 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[Respirator](
	[RESPIRATORID] [int] IDENTITY(1,1) NOT NULL,
	[MANUFACTURER] [nvarchar](25) NOT NULL,
	[MASKMODEL] [nvarchar](25) NOT NULL,
	[MASKSTYLE] [nvarchar](25) NOT NULL,
	[APPROVAL] [nvarchar](15) NOT NULL,
	[FFPASSLEVEL] [nvarchar](7) NOT NULL,
	[DESCRIPTION] [nvarchar](60) NOT NULL,
	[N95ENABLE] [bit] NULL,
	[AUTODESC] [bit] NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NOT NULL,
PRIMARY KEY CLUSTERED 
(
	[DESCRIPTION] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[FTrespirator]    Script Date: 11/22/2013 14:00:52 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[FTrespirator](
	[RESPIRATORID] [int] IDENTITY(1,1) NOT NULL,
	[MANUFACTURER] [nvarchar](25) NOT NULL,
	[MASKMODEL] [nvarchar](25) NOT NULL,
	[MASKSTYLE] [nvarchar](25) NOT NULL,
	[APPROVAL] [nvarchar](15) NOT NULL,
	[FFPASSLEVEL] [nvarchar](7) NOT NULL,
	[DESCRIPTION] [nvarchar](60) NOT NULL,
	[N95ENABLE] [bit] NULL,
	[AUTODESC] [bit] NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NOT NULL,
PRIMARY KEY CLUSTERED 
(
	[RESPIRATORID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[Protocol]    Script Date: 11/22/2013 14:01:05 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[Protocol](
	[PROTOCOLID] [int] IDENTITY(1,1) NOT NULL,
	[PROTOCOLNAME] [nvarchar](25) NOT NULL,
	[MODEL] [nvarchar](25) NOT NULL,
	[AMBIENTPURGE] [smallint] NULL,
	[AMBIENTSAMPLE] [smallint] NULL,
	[MASKPURGE] [smallint] NULL,
	[EXERCISE1] [nvarchar](25) NULL,
	[MASKSAMPLE1] [smallint] NULL,
	[EXCLUDE1] [bit] NULL,
	[EXERCISE2] [nvarchar](25) NULL,
	[MASKSAMPLE2] [smallint] NULL,
	[EXCLUDE2] [bit] NULL,
	[EXERCISE3] [nvarchar](25) NULL,
	[MASKSAMPLE3] [smallint] NULL,
	[EXCLUDE3] [bit] NULL,
	[EXERCISE4] [nvarchar](25) NULL,
	[MASKSAMPLE4] [smallint] NULL,
	[EXCLUDE4] [bit] NULL,
	[EXERCISE5] [nvarchar](25) NULL,
	[MASKSAMPLE5] [smallint] NULL,
	[EXCLUDE5] [bit] NULL,
	[EXERCISE6] [nvarchar](25) NULL,
	[MASKSAMPLE6] [smallint] NULL,
	[EXCLUDE6] [bit] NULL,
	[EXERCISE7] [nvarchar](25) NULL,
	[MASKSAMPLE7] [smallint] NULL,
	[EXCLUDE7] [bit] NULL,
	[EXERCISE8] [nvarchar](25) NULL,
	[MASKSAMPLE8] [smallint] NULL,
	[EXCLUDE8] [bit] NULL,
	[EXERCISE9] [nvarchar](25) NULL,
	[MASKSAMPLE9] [smallint] NULL,
	[EXCLUDE9] [bit] NULL,
	[EXERCISE10] [nvarchar](25) NULL,
	[MASKSAMPLE10] [smallint] NULL,
	[EXCLUDE10] [bit] NULL,
	[EXERCISE11] [nvarchar](25) NULL,
	[MASKSAMPLE11] [smallint] NULL,
	[EXCLUDE11] [bit] NULL,
	[EXERCISE12] [nvarchar](25) NULL,
	[MASKSAMPLE12] [smallint] NULL,
	[EXCLUDE12] [bit] NULL,
	[PERIOD] [tinyint] NULL,
	[ENDONEXFFFAIL] [bit] NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NOT NULL,
	[ALGORITHM] [int] NOT NULL DEFAULT 0,
PRIMARY KEY CLUSTERED 
(
	[PROTOCOLNAME] ASC,
	[MODEL] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[FTprotocol]    Script Date: 11/22/2013 14:00:50 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[FTprotocol](
	[PROTOCOLID] [int] IDENTITY(1,1) NOT NULL,
	[PROTOCOLNAME] [nvarchar](25) NOT NULL,
	[MODEL] [nvarchar](25) NOT NULL,
	[AMBIENTPURGE] [smallint] NULL,
	[AMBIENTSAMPLE] [smallint] NULL,
	[MASKPURGE] [smallint] NULL,
	[EXERCISE1] [nvarchar](25) NULL,
	[MASKSAMPLE1] [smallint] NULL,
	[EXCLUDE1] [bit] NULL,
	[EXERCISE2] [nvarchar](25) NULL,
	[MASKSAMPLE2] [smallint] NULL,
	[EXCLUDE2] [bit] NULL,
	[EXERCISE3] [nvarchar](25) NULL,
	[MASKSAMPLE3] [smallint] NULL,
	[EXCLUDE3] [bit] NULL,
	[EXERCISE4] [nvarchar](25) NULL,
	[MASKSAMPLE4] [smallint] NULL,
	[EXCLUDE4] [bit] NULL,
	[EXERCISE5] [nvarchar](25) NULL,
	[MASKSAMPLE5] [smallint] NULL,
	[EXCLUDE5] [bit] NULL,
	[EXERCISE6] [nvarchar](25) NULL,
	[MASKSAMPLE6] [smallint] NULL,
	[EXCLUDE6] [bit] NULL,
	[EXERCISE7] [nvarchar](25) NULL,
	[MASKSAMPLE7] [smallint] NULL,
	[EXCLUDE7] [bit] NULL,
	[EXERCISE8] [nvarchar](25) NULL,
	[MASKSAMPLE8] [smallint] NULL,
	[EXCLUDE8] [bit] NULL,
	[EXERCISE9] [nvarchar](25) NULL,
	[MASKSAMPLE9] [smallint] NULL,
	[EXCLUDE9] [bit] NULL,
	[EXERCISE10] [nvarchar](25) NULL,
	[MASKSAMPLE10] [smallint] NULL,
	[EXCLUDE10] [bit] NULL,
	[EXERCISE11] [nvarchar](25) NULL,
	[MASKSAMPLE11] [smallint] NULL,
	[EXCLUDE11] [bit] NULL,
	[EXERCISE12] [nvarchar](25) NULL,
	[MASKSAMPLE12] [smallint] NULL,
	[EXCLUDE12] [bit] NULL,
	[PERIOD] [tinyint] NULL,
	[ENDONEXFFFAIL] [bit] NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NOT NULL,
	[ALGORITHM] [int] NOT NULL DEFAULT 0,
PRIMARY KEY CLUSTERED 
(
	[PROTOCOLID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[Daily]    Script Date: 11/22/2013 14:00:39 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[Daily](
	[DailyID] [int] IDENTITY(1,1) NOT NULL,
	[SERIALNO] [nvarchar](11) NOT NULL,
	[TESTDATE] [datetime] NOT NULL DEFAULT (getdate()),
	[PARTICLE] [nvarchar](10) NULL,
	[ZERO] [nvarchar](10) NULL,
	[MAXFF] [nvarchar](10) NULL,
	[AMBIENT] [nvarchar](10) NULL,
	[SAMPLE] [nvarchar](10) NULL,
	[MINFF] [nvarchar](10) NULL,
	[CLASSRATIO] [nvarchar](10) NULL,
	[N95ENABLE] [bit] NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NULL,
PRIMARY KEY CLUSTERED 
(
	[SERIALNO] ASC,
	[TESTDATE] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[FTresults]    Script Date: 11/22/2013 14:00:55 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[FTresults](
	[ResultsID] [int] IDENTITY(1,1) NOT NULL,
	[FitFact1] [nvarchar](10) NULL,
	[Pass1] [bit] NULL,
	[FitFact2] [nvarchar](10) NULL,
	[Pass2] [bit] NULL,
	[FitFact3] [nvarchar](10) NULL,
	[Pass3] [bit] NULL,
	[FitFact4] [nvarchar](10) NULL,
	[Pass4] [bit] NULL,
	[FitFact5] [nvarchar](10) NULL,
	[Pass5] [bit] NULL,
	[FitFact6] [nvarchar](10) NULL,
	[Pass6] [bit] NULL,
	[FitFact7] [nvarchar](10) NULL,
	[Pass7] [bit] NULL,
	[FitFact8] [nvarchar](10) NULL,
	[Pass8] [bit] NULL,
	[FitFact9] [nvarchar](10) NULL,
	[Pass9] [bit] NULL,
	[FitFact10] [nvarchar](10) NULL,
	[Pass10] [bit] NULL,
	[FitFact11] [nvarchar](10) NULL,
	[Pass11] [bit] NULL,
	[FitFact12] [nvarchar](10) NULL,
	[Pass12] [bit] NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NULL
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[Custom]    Script Date: 11/22/2013 14:00:37 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[Custom](
	[CUSTOM1LABEL] [nvarchar](10) NULL,
	[CUSTOM2LABEL] [nvarchar](10) NULL,
	[CUSTOM3LABEL] [nvarchar](10) NULL,
	[CUSTOM4LABEL] [nvarchar](10) NULL,
	[CUSTOM1DATA] [nvarchar](25) NULL,
	[CUSTOM2DATA] [nvarchar](25) NULL,
	[CUSTOM3DATA] [nvarchar](25) NULL,
	[CUSTOM4DATA] [nvarchar](25) NULL,
	[LOCATIONDATA] [nvarchar](25) NULL,
	[COMPANYDATA] [nvarchar](25) NULL
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[People]    Script Date: 11/22/2013 14:00:58 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[People](
	[PeopleID] [int] IDENTITY(1,1) NOT NULL,
	[FIRSTNAME] [nvarchar](25) NOT NULL,
	[LASTNAME] [nvarchar](25) NOT NULL,
	[IDNUMBER] [nvarchar](11) NOT NULL,
	[COMPANY] [nvarchar](25) NULL,
	[LOCATION] [nvarchar](25) NULL,
	[PEOPLENOTE] [nvarchar](128) NULL,
	[CUSTOM1LABEL] [nvarchar](10) NULL,
	[CUSTOM1DATA] [nvarchar](25) NULL,
	[CUSTOM2LABEL] [nvarchar](10) NULL,
	[CUSTOM2DATA] [nvarchar](25) NULL,
	[CUSTOM3LABEL] [nvarchar](10) NULL,
	[CUSTOM3DATA] [nvarchar](25) NULL,
	[CUSTOM4LABEL] [nvarchar](10) NULL,
	[CUSTOM4DATA] [nvarchar](25) NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NOT NULL,
    [PERSONINVALID] [int] NOT NULL DEFAULT 0,
PRIMARY KEY CLUSTERED 
(
	[FIRSTNAME] ASC,
	[LASTNAME] ASC,
	[IDNUMBER] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
/****** Object:  Table [dbo].[FTfittest]    Script Date: 11/22/2013 14:00:43 ******/
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
CREATE TABLE [dbo].[FTfittest](
	[FittestID] [int] IDENTITY(1,1) NOT NULL,
	[TESTDATE] [datetime] NOT NULL,
	[DUEDATE] [datetime] NULL,
	[OPERATOR] [nvarchar](25) NULL,
	[MASKSIZE] [nvarchar](25) NULL,
	[AVGAMBIENT] [nvarchar](10) NULL,
	[OVERALLFF] [nvarchar](10) NULL,
	[OVERALLPASS] [bit] NULL,
	[SERIALNO] [nvarchar](15) NULL,
	[RESPIRATORID] [int] NOT NULL,
	[RESPNAME] [nvarchar](60) NOT NULL,
	[PROTID] [int] NOT NULL,
	[RESULTID] [int] NULL,
	[FIRSTNAME] [nvarchar](25) NOT NULL,
	[LASTNAME] [nvarchar](25) NOT NULL,
	[IDNUMBER] [nvarchar](11) NOT NULL,
	[COMPANY] [nvarchar](25) NOT NULL,
	[LOCATION] [nvarchar](25) NULL,
	[PEOPLENOTE] [nvarchar](128) NULL,
	[CUSTOM1LABEL] [nvarchar](10) NULL,
	[CUSTOM1DATA] [nvarchar](25) NULL,
	[CUSTOM2LABEL] [nvarchar](10) NULL,
	[CUSTOM2DATA] [nvarchar](25) NULL,
	[CUSTOM3LABEL] [nvarchar](10) NULL,
	[CUSTOM3DATA] [nvarchar](25) NULL,
	[CUSTOM4LABEL] [nvarchar](10) NULL,
	[CUSTOM4DATA] [nvarchar](25) NULL,
	[CHANGEDATE] [smalldatetime] NULL DEFAULT (getdate()),
	[ROWREVISION] [timestamp] NOT NULL,
PRIMARY KEY CLUSTERED 
(
	[FIRSTNAME] ASC,
	[LASTNAME] ASC,
	[IDNUMBER] ASC,
	[TESTDATE] ASC,
	[RESPNAME] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
GO
";
    }
}
