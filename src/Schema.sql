-- Tables that the library reads and writes: Project and [User] (Configuration.InitializeApplication)
-- and Log (Configuration.InitializeLogging with the "DataBase" type).
CREATE TABLE Project (ProjectID int PRIMARY KEY, ProjectName nvarchar(50));
CREATE TABLE [User] (UserID int PRIMARY KEY, LoginName nvarchar(50));
CREATE TABLE Log ([Date] datetime, [Thread] nvarchar(255), [Level] nvarchar(50), [Logger] nvarchar(255), [Message] nvarchar(4000));
