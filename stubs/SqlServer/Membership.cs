// Stands in for Microsoft SQL Server (stubs/SqlServer): the aspnet_* stored procedures that Mono's
// System.Web.Security.SqlMembershipProvider and SqlRoleProvider call, over the aspnet_* tables of db/main.sql.
// Names, parameters, result columns and return values are those the providers read.
namespace SqlServerStandIn;

/// <summary>
/// Answers a stored-procedure call by name: a switch on proc runs plain SQL through the engine e
/// over the aspnet_* tables, hands any result set to emit followed by a Done carrying its row
/// count, writes output parameters into outputs and returns the procedure's return value. The local
/// helpers read arguments from a, where a missing or null argument gives null, 0 or false. They
/// find the application by its lowered name, creating it only for CreateUser and CreateRole, and
/// find user and role ids by lowered name within that application. A name with no case raises
/// SqlError 2812, the number SQL Server gives for a stored procedure it cannot find.
/// </summary>
static class Membership
{
    const string UserCols = "m.Email, m.PasswordQuestion, m.Comment, m.IsApproved, m.CreateDate, m.LastLoginDate, u.LastActivityDate, m.LastPasswordChangedDate";
    const string ListCols = "u.UserName, " + UserCols + ", u.UserId, m.IsLockedOut, m.LastLockoutDate";
    const string Members = "aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId";
    static readonly DateTime Never = new(1754, 1, 1);

    public static int Call(Engine e, string proc, Dictionary<string, object> a, Dictionary<string, object> outputs, Action<object> emit)
    {
        string S(string n) => a.TryGetValue(n, out var v) && v != null ? Convert.ToString(v) : null;
        int I(string n) => a.TryGetValue(n, out var v) && v != null ? Convert.ToInt32(v) : 0;
        bool B(string n) => a.TryGetValue(n, out var v) && v != null && Convert.ToBoolean(v);
        DateTime Now() => a.TryGetValue("@CurrentTimeUtc", out var v) && v is DateTime d ? d : DateTime.UtcNow;
        string Low(string n) => S(n)?.ToLowerInvariant();

        object App(bool create = false)
        {
            var r = e.Query("SELECT ApplicationId FROM aspnet_Applications WHERE LoweredApplicationName = @n", ("@n", Low("@ApplicationName")));
            if (r.Count > 0) return r[0][0];
            if (!create) return null;
            var id = Guid.NewGuid();
            e.Change("INSERT INTO aspnet_Applications (ApplicationName, LoweredApplicationName, ApplicationId) VALUES (@n, @l, @id)",
                ("@n", S("@ApplicationName")), ("@l", Low("@ApplicationName")), ("@id", id));
            return id;
        }
        object User(object app, string name) => app == null ? null :
            e.Query("SELECT UserId FROM aspnet_Users WHERE ApplicationId = @a AND LoweredUserName = @u", ("@a", app), ("@u", name?.ToLowerInvariant()))
             .Select(r => r[0]).FirstOrDefault();
        object Role(object app, string name) => app == null ? null :
            e.Query("SELECT RoleId FROM aspnet_Roles WHERE ApplicationId = @a AND LoweredRoleName = @r", ("@a", app), ("@r", name?.ToLowerInvariant()))
             .Select(r => r[0]).FirstOrDefault();
        object[] Member(object user) => user == null ? null :
            e.Query("SELECT IsLockedOut, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart, PasswordAnswer FROM aspnet_Membership WHERE UserId = @u", ("@u", user)).FirstOrDefault();
        void Rows(string sql, params (string, object)[] p)
        {
            var r = e.QueryResult(sql, p);
            emit(r);
            emit(new Done(Engine.Select, r.Rows.Count, true));
        }
        // a wrong password or answer counts towards the lockout, as in ASP.NET's own procedures
        void Failed(object user, object[] m, string countCol, string startCol)
        {
            var now = Now();
            int count = m[1] is int c ? c : 0;
            var start = m[2] is DateTime s ? s : Never;
            count = now > start.AddMinutes(I("@PasswordAttemptWindow")) ? 1 : count + 1;
            bool locked = count >= I("@MaxInvalidPasswordAttempts") && I("@MaxInvalidPasswordAttempts") > 0;
            e.Change($"UPDATE aspnet_Membership SET {countCol} = @c, {startCol} = @n, IsLockedOut = @l, LastLockoutDate = CASE WHEN @l = 1 THEN @n ELSE LastLockoutDate END WHERE UserId = @u",
                ("@c", count), ("@n", now), ("@l", locked), ("@u", user));
        }

        switch (proc)
        {
            // SQL Server's aspnet_CheckSchemaVersion looks the feature and version up in
            // aspnet_SchemaVersions and returns 1 when no row matches; this stub takes every
            // schema version as compatible and never reads that table.
            case "aspnet_CheckSchemaVersion":
                return 0;

            case "aspnet_Membership_CreateUser":
                {
                    var app = App(true);
                    var user = User(app, S("@UserName"));
                    if (user != null && e.Query("SELECT 1 FROM aspnet_Membership WHERE UserId = @u", ("@u", user)).Count > 0) return 6;
                    if (B("@UniqueEmail") && e.Query($"SELECT 1 FROM {Members} WHERE m.ApplicationId = @a AND m.LoweredEmail = @m", ("@a", app), ("@m", Low("@Email"))).Count > 0) return 7;
                    var created = a.TryGetValue("@CreateDate", out var cd) && cd is DateTime d ? d : Now();
                    if (user == null)
                    {
                        user = a.TryGetValue("@UserId", out var given) && given is Guid g ? g : Guid.NewGuid();
                        e.Change("INSERT INTO aspnet_Users (ApplicationId, UserId, UserName, LoweredUserName, IsAnonymous, LastActivityDate) VALUES (@a, @u, @n, @l, 0, @d)",
                            ("@a", app), ("@u", user), ("@n", S("@UserName")), ("@l", Low("@UserName")), ("@d", created));
                    }
                    e.Change("INSERT INTO aspnet_Membership (ApplicationId, UserId, Password, PasswordSalt, Email, LoweredEmail, PasswordQuestion, PasswordAnswer, PasswordFormat, " +
                             "IsApproved, IsLockedOut, CreateDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount, " +
                             "FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart) " +
                             "VALUES (@a, @u, @p, @s, @m, @lm, @q, @qa, @f, @ok, 0, @d, @d, @d, @never, 0, @never, 0, @never)",
                        ("@a", app), ("@u", user), ("@p", S("@Password")), ("@s", S("@PasswordSalt")), ("@m", S("@Email")), ("@lm", Low("@Email")),
                        ("@q", S("@PasswordQuestion")), ("@qa", S("@PasswordAnswer")), ("@f", I("@PasswordFormat")), ("@ok", B("@IsApproved")),
                        ("@d", created), ("@never", Never));
                    outputs["@UserId"] = user is string us ? Guid.Parse(us) : user;
                    return 0;
                }

            case "aspnet_Membership_GetUserByName":
                {
                    var user = User(App(), S("@UserName"));
                    if (user != null && B("@UpdateLastActivity"))
                        e.Change("UPDATE aspnet_Users SET LastActivityDate = @d WHERE UserId = @u", ("@d", Now()), ("@u", user));
                    Rows($"SELECT {UserCols}, u.UserId, m.IsLockedOut, m.LastLockoutDate FROM {Members} WHERE u.UserId = @u", ("@u", user));
                    return user == null ? -1 : 0;
                }

            case "aspnet_Membership_GetUserByUserId":
                if (B("@UpdateLastActivity"))
                    e.Change("UPDATE aspnet_Users SET LastActivityDate = @d WHERE UserId = @u", ("@d", Now()), ("@u", a["@UserId"]));
                Rows($"SELECT {UserCols}, u.UserName, m.IsLockedOut, m.LastLockoutDate FROM {Members} WHERE u.UserId = @u", ("@u", a["@UserId"]));
                return 0;

            case "aspnet_Membership_GetUserByEmail":
                Rows($"SELECT u.UserName FROM {Members} WHERE m.ApplicationId = @a AND (m.LoweredEmail = @m OR (@m IS NULL AND m.Email IS NULL))",
                    ("@a", App()), ("@m", Low("@Email")));
                return 0;

            case "aspnet_Membership_GetAllUsers":
            case "aspnet_Membership_FindUsersByName":
            case "aspnet_Membership_FindUsersByEmail":
                {
                    string where = proc.EndsWith("ByName") ? " AND u.LoweredUserName LIKE @x"
                                 : proc.EndsWith("ByEmail") ? (S("@EmailToMatch") == null ? " AND m.Email IS NULL" : " AND m.LoweredEmail LIKE @x") : "";
                    string match = Low(proc.EndsWith("ByName") ? "@UserNameToMatch" : "@EmailToMatch");
                    var app = App();
                    int total = Convert.ToInt32(e.Query($"SELECT COUNT(*) FROM {Members} WHERE m.ApplicationId = @a{where}", ("@a", app), ("@x", match))[0][0]);
                    Rows($"SELECT {ListCols} FROM {Members} WHERE m.ApplicationId = @a{where} ORDER BY u.UserName LIMIT @size OFFSET @skip",
                        ("@a", app), ("@x", match), ("@size", I("@PageSize")), ("@skip", I("@PageIndex") * I("@PageSize")));
                    return total;
                }

            case "aspnet_Membership_GetNumberOfUsersOnline":
                return Convert.ToInt32(e.Query($"SELECT COUNT(*) FROM {Members} WHERE m.ApplicationId = @a AND u.LastActivityDate > @d",
                    ("@a", App()), ("@d", Now().AddMinutes(-I("@MinutesSinceLastInActive"))))[0][0]);

            case "aspnet_Membership_GetPasswordWithFormat":
                {
                    var user = User(App(), S("@UserName"));
                    var m = Member(user);
                    if (m == null) return 1;
                    if (m[0] is true) return 99;
                    if (B("@UpdateLastLoginActivityDate"))
                    {
                        e.Change("UPDATE aspnet_Membership SET LastLoginDate = @d WHERE UserId = @u", ("@d", Now()), ("@u", user));
                        e.Change("UPDATE aspnet_Users SET LastActivityDate = @d WHERE UserId = @u", ("@d", Now()), ("@u", user));
                    }
                    Rows("SELECT m.Password, m.PasswordFormat, m.PasswordSalt, m.FailedPasswordAttemptCount, m.FailedPasswordAnswerAttemptCount, m.IsApproved, m.LastLoginDate, u.LastActivityDate " +
                         $"FROM {Members} WHERE u.UserId = @u", ("@u", user));
                    return 0;
                }

            case "aspnet_Membership_UpdateUserInfo":
                {
                    var user = User(App(), S("@UserName"));
                    var m = Member(user);
                    if (m == null) return 1;
                    if (m[0] is true) return 99;
                    if (!B("@IsPasswordCorrect")) { Failed(user, m, "FailedPasswordAttemptCount", "FailedPasswordAttemptWindowStart"); return 0; }
                    e.Change("UPDATE aspnet_Membership SET FailedPasswordAttemptCount = 0, FailedPasswordAttemptWindowStart = @never, " +
                             "FailedPasswordAnswerAttemptCount = 0, FailedPasswordAnswerAttemptWindowStart = @never WHERE UserId = @u", ("@never", Never), ("@u", user));
                    if (B("@UpdateLastLoginActivityDate"))
                    {
                        e.Change("UPDATE aspnet_Membership SET LastLoginDate = @d WHERE UserId = @u", ("@d", a["@LastLoginDate"]), ("@u", user));
                        e.Change("UPDATE aspnet_Users SET LastActivityDate = @d WHERE UserId = @u", ("@d", a["@LastActivityDate"]), ("@u", user));
                    }
                    return 0;
                }

            case "aspnet_Membership_SetPassword":
                {
                    var user = User(App(), S("@UserName"));
                    if (user == null) return 1;
                    e.Change("UPDATE aspnet_Membership SET Password = @p, PasswordFormat = @f, PasswordSalt = @s, LastPasswordChangedDate = @d WHERE UserId = @u",
                        ("@p", S("@NewPassword")), ("@f", I("@PasswordFormat")), ("@s", S("@PasswordSalt")), ("@d", Now()), ("@u", user));
                    return 0;
                }

            case "aspnet_Membership_ResetPassword":
                {
                    var user = User(App(), S("@UserName"));
                    var m = Member(user);
                    if (m == null) return 1;
                    if (m[0] is true) return 99;
                    if (S("@PasswordAnswer") != null && !string.Equals(S("@PasswordAnswer"), m[3] as string, StringComparison.OrdinalIgnoreCase))
                    {
                        var ans = e.Query("SELECT IsLockedOut, FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart FROM aspnet_Membership WHERE UserId = @u", ("@u", user))[0];
                        Failed(user, ans, "FailedPasswordAnswerAttemptCount", "FailedPasswordAnswerAttemptWindowStart");
                        return 3;
                    }
                    e.Change("UPDATE aspnet_Membership SET Password = @p, PasswordFormat = @f, PasswordSalt = @s, LastPasswordChangedDate = @d, " +
                             "FailedPasswordAnswerAttemptCount = 0, FailedPasswordAnswerAttemptWindowStart = @never WHERE UserId = @u",
                        ("@p", S("@NewPassword")), ("@f", I("@PasswordFormat")), ("@s", S("@PasswordSalt")), ("@d", Now()), ("@never", Never), ("@u", user));
                    return 0;
                }

            case "aspnet_Membership_UpdateUser":
                {
                    var app = App();
                    var user = User(app, S("@UserName"));
                    if (user == null) return 1;
                    if (B("@UniqueEmail") && e.Query($"SELECT 1 FROM {Members} WHERE m.ApplicationId = @a AND m.LoweredEmail = @m AND u.UserId <> @u",
                            ("@a", app), ("@m", Low("@Email")), ("@u", user)).Count > 0) return 7;
                    e.Change("UPDATE aspnet_Membership SET Email = @m, LoweredEmail = @lm, Comment = @c, IsApproved = @ok, LastLoginDate = @ll WHERE UserId = @u",
                        ("@m", S("@Email")), ("@lm", Low("@Email")), ("@c", S("@Comment")), ("@ok", B("@IsApproved")), ("@ll", a["@LastLoginDate"]), ("@u", user));
                    e.Change("UPDATE aspnet_Users SET LastActivityDate = @d WHERE UserId = @u", ("@d", a["@LastActivityDate"]), ("@u", user));
                    return 0;
                }

            case "aspnet_Membership_UnlockUser":
                {
                    var user = User(App(), S("@UserName"));
                    if (user == null) return 1;
                    e.Change("UPDATE aspnet_Membership SET IsLockedOut = 0, FailedPasswordAttemptCount = 0, FailedPasswordAttemptWindowStart = @never, " +
                             "FailedPasswordAnswerAttemptCount = 0, FailedPasswordAnswerAttemptWindowStart = @never, LastLockoutDate = @never WHERE UserId = @u",
                        ("@never", Never), ("@u", user));
                    return 0;
                }

            case "aspnet_Membership_ChangePasswordQuestionAndAnswer":
                {
                    var user = User(App(), S("@UserName"));
                    if (user == null) return 1;
                    e.Change("UPDATE aspnet_Membership SET PasswordQuestion = @q, PasswordAnswer = @qa WHERE UserId = @u",
                        ("@q", S("@NewPasswordQuestion")), ("@qa", S("@NewPasswordAnswer")), ("@u", user));
                    return 0;
                }

            case "aspnet_Users_DeleteUser":
                {
                    var user = User(App(), S("@UserName"));
                    int tables = I("@TablesToDeleteFrom"), n = 0;
                    if (user != null)
                    {
                        if ((tables & 1) != 0 && e.Change("DELETE FROM aspnet_Membership WHERE UserId = @u", ("@u", user)) > 0) n++;
                        if ((tables & 2) != 0 && e.Change("DELETE FROM aspnet_UsersInRoles WHERE UserId = @u", ("@u", user)) > 0) n++;
                        // In SQL Server's procedure, bits 4 and 8 also delete the user's
                        // aspnet_Profile and aspnet_PersonalizationPerUser rows. Here they delete
                        // nothing and count only toward the full mask of 15 that removes the
                        // aspnet_Users row.
                        if ((tables & 15) == 15 && e.Change("DELETE FROM aspnet_Users WHERE UserId = @u", ("@u", user)) > 0) n++;
                    }
                    outputs["@NumTablesDeletedFrom"] = n;
                    return 0;
                }

            case "aspnet_Roles_CreateRole":
                {
                    var app = App(true);
                    if (Role(app, S("@RoleName")) != null) return 1;
                    e.Change("INSERT INTO aspnet_Roles (ApplicationId, RoleId, RoleName, LoweredRoleName) VALUES (@a, @r, @n, @l)",
                        ("@a", app), ("@r", Guid.NewGuid()), ("@n", S("@RoleName")), ("@l", Low("@RoleName")));
                    return 0;
                }

            case "aspnet_Roles_DeleteRole":
                {
                    var role = Role(App(), S("@RoleName"));
                    if (role == null) return 1;
                    if (B("@DeleteOnlyIfRoleIsEmpty") && e.Query("SELECT 1 FROM aspnet_UsersInRoles WHERE RoleId = @r", ("@r", role)).Count > 0) return 2;
                    e.Change("DELETE FROM aspnet_UsersInRoles WHERE RoleId = @r", ("@r", role));
                    e.Change("DELETE FROM aspnet_Roles WHERE RoleId = @r", ("@r", role));
                    return 0;
                }

            case "aspnet_Roles_RoleExists":
                return Role(App(), S("@RoleName")) != null ? 1 : 0;

            case "aspnet_Roles_GetAllRoles":
                Rows("SELECT RoleName FROM aspnet_Roles WHERE ApplicationId = @a ORDER BY RoleName", ("@a", App()));
                return 0;

            case "aspnet_UsersInRoles_AddUsersToRoles":
            case "aspnet_UsersInRoles_RemoveUsersFromRoles":
                {
                    var app = App();
                    bool add = proc.Contains("Add");
                    var users = S("@UserNames").Split(',').Select(n => User(app, n)).ToList();
                    var roles = S("@RoleNames").Split(',').Select(n => Role(app, n)).ToList();
                    if (users.Contains(null)) return add ? 2 : 1;
                    if (roles.Contains(null)) return 2;
                    foreach (var u in users)
                        foreach (var r in roles)
                        {
                            bool there = e.Query("SELECT 1 FROM aspnet_UsersInRoles WHERE UserId = @u AND RoleId = @r", ("@u", u), ("@r", r)).Count > 0;
                            if (there == add) return 3;
                        }
                    foreach (var u in users)
                        foreach (var r in roles)
                            e.Change(add ? "INSERT INTO aspnet_UsersInRoles (UserId, RoleId) VALUES (@u, @r)" : "DELETE FROM aspnet_UsersInRoles WHERE UserId = @u AND RoleId = @r",
                                ("@u", u), ("@r", r));
                    return 0;
                }

            case "aspnet_UsersInRoles_GetRolesForUser":
                {
                    var user = User(App(), S("@UserName"));
                    Rows("SELECT r.RoleName FROM aspnet_Roles r JOIN aspnet_UsersInRoles ur ON ur.RoleId = r.RoleId WHERE ur.UserId = @u ORDER BY r.RoleName", ("@u", user));
                    return user == null ? 1 : 0;
                }

            case "aspnet_UsersInRoles_GetUsersInRoles":
            case "aspnet_UsersInRoles_FindUsersInRole":
                {
                    var role = Role(App(), S("@RoleName"));
                    string like = proc.Contains("Find") ? " AND u.LoweredUserName LIKE @m" : "";
                    Rows($"SELECT u.UserName FROM aspnet_Users u JOIN aspnet_UsersInRoles ur ON ur.UserId = u.UserId WHERE ur.RoleId = @r{like} ORDER BY u.UserName",
                        ("@r", role), ("@m", Low("@UsernameToMatch")));
                    return role == null ? 1 : 0;
                }

            case "aspnet_UsersInRoles_IsUserInRole":
                {
                    var app = App();
                    var user = User(app, S("@UserName"));
                    var role = Role(app, S("@RoleName"));
                    if (user == null) return 2;
                    if (role == null) return 3;
                    return e.Query("SELECT 1 FROM aspnet_UsersInRoles WHERE UserId = @u AND RoleId = @r", ("@u", user), ("@r", role)).Count > 0 ? 1 : 0;
                }
        }
        throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
    }
}
