-- Seed of the SQL Server stand-in, run after src/Schema.sql when its database file is new: the
-- login of the example and the tests (korisnik / Lozinka1), its roles, a project and a user.
INSERT INTO Logins (Name, Password) VALUES ('korisnik', 'Lozinka1');
INSERT INTO RoleMembers (Login, Role) VALUES ('korisnik', 'Administrator');
INSERT INTO RoleMembers (Login, Role) VALUES ('korisnik', 'MIDAVO\Users');
INSERT INTO Project (ProjectID, ProjectName) VALUES (1, 'Primjer');
INSERT INTO [User] (UserID, LoginName) VALUES (1, 'korisnik');
