/*
 * Patient, doctor, insurance and consultation-report data is read and written by building SQL text
 * and sending it through the shared DB helper held in db. Every caller value is put through Escape
 * and then concatenated into a quoted literal. Reads return whatever DataSet or SqlDataReader the
 * helper gives back. Writes return the helper's IUD string, and a result of "0" is treated as
 * failure. The registration methods first look for an existing account, then insert the user, role
 * link and profile rows in a fixed order, deleting earlier rows when a later step reports "0". The
 * report methods pick one of several fixed query shapes depending on which filter arguments are
 * empty strings.
 */
using System;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using Microsoft.Data.SqlClient;

namespace RennoVex.Patient.Params
{
    /// <summary>
    /// Instances carry state between calls: the db helper is reused by every method (RegisterRole
    /// replaces it), and AlreadyRegister keeps whatever RegisterUserOnly last wrote, so a shared
    /// instance exposes the previous call's account Id.
    /// </summary>
    internal class Logic
    {
        /// <summary>
        /// One helper per Logic instance, created when the instance is constructed. All queries
        /// below go through it until RegisterRole assigns a fresh one.
        /// </summary>
        DB db = new DB();
        public Logic()
        {
        }
        /// <summary>
        /// Stays empty until RegisterUserOnly finds an existing account by user name. It then holds
        /// that account's Id, and because nothing resets it, the value remains readable after the
        /// call returns.
        /// </summary>
        public String AlreadyRegister = "";

        /// <summary>
        /// Doubles each single quote so a value wrapped in '...' stays one SQL string literal. For
        /// example, O'Neil becomes O''Neil, which the server reads back as O'Neil. A null input
        /// returns null, and C# concatenation turns a null into nothing, so a null argument ends up
        /// as the empty literal '' in every query built here.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Matches MasterMuhafiz rows on MSISDN as text and returns at most 1000 of them. The nine
        /// columns come back in the order listed, so any code that reads them by position depends
        /// on that order.
        /// </summary>
        public DataSet GetMuhafizdata(String MSISDN)
        {
            String query = "SELECT TOP 1000 [MSISDN],[PRICE],[ActivationDate],[CNIC],[FirstName],[LastName],[DOB],[ExpiryDate],[RegStatus] FROM MasterMuhafiz where [MSISDN]='" + Escape(MSISDN) + "'";

            DataSet ds = db.getTable(query);
            return ds;
        }

        /// <summary>
        /// Same query shape and column order as GetMuhafizdata, but run against MasterSehatSahara;
        /// only the table name differs.
        /// </summary>
        internal DataSet GetSehatSaharadata(string mobileNo)
        {
            String query = "SELECT TOP 1000 [MSISDN],[PRICE],[ActivationDate],[CNIC],[FirstName],[LastName],[DOB],[ExpiryDate],[RegStatus] FROM MasterSehatSahara where [MSISDN]='" + Escape(mobileNo) + "'";

            DataSet ds = db.getTable(query);
            return ds;
        }

        /// <summary>
        /// Returns the IUD result of the last step that ran. When the phone number already has an
        /// account, only the MasterSehatSahara status is updated and all other arguments are
        /// ignored. Otherwise it inserts AspNetUsers, then AspNetUserRoles, then PatientProfiles,
        /// then updates the master row, then inserts PatientInsurances, and stops at the first step
        /// that returns "0". DOB, Adte and edate are inserted as text, so the server must be able
        /// to convert them to the column types.
        /// </summary>
        internal string RegisterSehatSahraUser(Guid id, Guid securitystamp, string email, string fname, string lname, string mNo, string password, string cnic, string address, string gender, string country, string city, string DOB, string Adte, string edate, string insurance)
        {
            // The existing-account test is on PhoneNumber, not on e-mail or user name. Two callers
            // with different e-mails but the same mobile number therefore take the "already
            // registered" path.
            String query = "select [PhoneNumber] from [dbo].[AspNetUsers] where PhoneNumber='" + Escape(mNo) + "'";
            SqlDataReader dr = db.DRselect(query);
            // True as soon as one matching row exists; no further rows are read.
            bool registered = dr.Read();
            // Closing the reader closes its connection too; the statements below open their own.
            dr.Close();
            // Existing account: no user, role, profile or insurance rows are written; the master
            // table is only flagged as registered for this number.
            if(registered)
            {
                query = "update MasterSehatSahara set RegStatus='Registered' where MSISDN='" + Escape(mNo) + "'";
                String q = db.IUD(query);
                return q;
            }

            else
            {
                // The same email value fills both Email and UserName, and password is stored in
                // PasswordHash exactly as it was passed in. The literal flags set EmailConfirmed
                // 0, PhoneNumberConfirmed 0, TwoFactorEnabled 0, LockoutEnabled 1 and
                // AccessFailedCount 0, and Role is the text 'Patient'.
                query = "INSERT INTO [dbo].[AspNetUsers]([Id],[Email],[EmailConfirmed],[PasswordHash],[SecurityStamp],[PhoneNumber],[PhoneNumberConfirmed],[TwoFactorEnabled],[LockoutEnabled],[AccessFailedCount],[UserName],[Role]) VALUES('" + id.ToString() + "','" + Escape(email) + "',0,'" + Escape(password) + "','" + securitystamp.ToString() + "','" + Escape(mNo) + "',0,0,1,0,'" + Escape(email) + "','Patient')";
                String res = db.IUD(query);
                // If the user insert itself returns "0", nothing has been written yet, so the raw
                // result is handed straight back without any cleanup.
                if (res != "0")
                {
                    // Links the new user to a fixed role Id. The same literal appears in
                    // RegisterMuhafizUser, RegisterUserOnly and RegisterRole, so any change has to
                    // be made in all four places.
                    query = "Insert into [AspNetUserRoles]([UserId],[RoleId]) values('" + id.ToString() + "','6d25f129-7a6f-4daf-b874-d4b97d221e1c')";
                    res = db.IUD(query);
                    if (res != "0")
                    {
                        // The profile row is keyed by ApplicationUserId, which holds the new
                        // user's Guid. mNo is stored again here as MobileNumber.
                        query = "INSERT INTO [dbo].[PatientProfiles]([ApplicationUserId],[FirstName],[LastName],[CNIC],[DateOfBirth],[Gender],[Address],[Country],[City],[MobileNumber])VALUES ('" + id.ToString() + "','" + Escape(fname) + "','" + Escape(lname) + "','" + Escape(cnic) + "','" + Escape(DOB) + "','" + Escape(gender) + "','" + Escape(address) + "','" + Escape(country) + "','" + Escape(city) + "','" + Escape(mNo) + "')";
                        res = db.IUD(query);
                        if (res != "0")
                        {

                            // Runs only after user, role and profile rows all exist. It marks
                            // every MasterSehatSahara row with this MSISDN as Registered.
                            query = "update MasterSehatSahara set RegStatus='Registered' where MSISDN='" + Escape(mNo) + "'";
                            res = db.IUD(query);
                            // The insurance row is written only when the status update reports
                            // something other than "0". Its PatientProfileId receives the user
                            // Guid, not a key from PatientProfiles, and both call counters start
                            // at 0.
                            if (res != "0")
                            {
                                query = "insert into PatientInsurances(InsuranceProductId,MSISDN,PatientProfileId,ActivationDate,ExpiryDate,VoiceCall,VideoCall) values('" + Escape(insurance) + "','" + Escape(mNo) + "','" + id.ToString() + "','" + Escape(Adte) + "','" + Escape(edate) + "',0,0)";
                                res = db.IUD(query);
                            }
                            // Returns the insurance insert's result when the update succeeded, or
                            // the update's "0" otherwise. In either case the user, role and
                            // profile rows written above remain in place.
                            return res;
                        }
                        else
                        {
                            // The profile insert failed. The user row and its role link are
                            // removed, the delete results are discarded, and "0" is returned
                            // whatever the deletes did.
                            query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                            res = db.IUD(query);
                            query = "delete from [AspNetUserRoles] where [UserId]='" + id.ToString() + "'";
                            res = db.IUD(query);
                            return "0";
                        }
                    }
                    else
                    {
                        // The role insert failed, so only the user row exists to be removed before
                        // "0" is returned.
                        query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        return "0";
                    }
                }
                else
                { return res; }
            }
        }
        /// <summary>
        /// Follows the same existence check, insert order, return rules and cleanup as
        /// RegisterSehatSahraUser. The difference is that the status update touches MasterMuhafiz
        /// instead of MasterSehatSahara.
        /// </summary>
        internal string RegisterMuhafizUser(Guid id, Guid securitystamp, string email, string fname, string lname, string mNo, string password, string cnic, string address, string gender, string country, string city, string DOB, string Adte, string edate, string insurance)
        {
            // Existing accounts are again recognised by PhoneNumber alone.
            String query = "select [PhoneNumber] from [dbo].[AspNetUsers] where PhoneNumber='" + Escape(mNo) + "'";
            SqlDataReader dr = db.DRselect(query);
            bool registered = dr.Read();
            // Closing the reader closes its connection too; the statements below open their own.
            dr.Close();
            // Already registered by phone: only the MasterMuhafiz status is changed, and that
            // update's result is returned.
            if (registered)
            {
                query = "update MasterMuhafiz set RegStatus='Registered' where MSISDN='" + Escape(mNo) + "'";
                String q = db.IUD(query);
                return q;
            }

            else
            {
            // Writes the same column values as the SehatSahara path: e-mail as both Email and
            // UserName, the password text as PasswordHash, and Role 'Patient'.
            query = "INSERT INTO [dbo].[AspNetUsers]([Id],[Email],[EmailConfirmed],[PasswordHash],[SecurityStamp],[PhoneNumber],[PhoneNumberConfirmed],[TwoFactorEnabled],[LockoutEnabled],[AccessFailedCount],[UserName],[Role]) VALUES('" + id.ToString() + "','" + Escape(email) + "',0,'" + Escape(password) + "','" + securitystamp.ToString() + "','" + Escape(mNo) + "',0,0,1,0,'" + Escape(email) + "','Patient')";
            String res = db.IUD(query);
            // A "0" here means no rows were written, so the raw result is returned with nothing to
            // undo.
            if (res != "0")
            {
                // Uses the same fixed role Id as the other patient registration paths.
                query = "Insert into [AspNetUserRoles]([UserId],[RoleId]) values('" + id.ToString() + "','6d25f129-7a6f-4daf-b874-d4b97d221e1c')";
                res = db.IUD(query);
                if (res != "0")
                {
                    // Profile row keyed by the new user's Guid, holding the caller's personal
                    // details and mobile number.
                    query = "INSERT INTO [dbo].[PatientProfiles]([ApplicationUserId],[FirstName],[LastName],[CNIC],[DateOfBirth],[Gender],[Address],[Country],[City],[MobileNumber])VALUES ('" + id.ToString() + "','" + Escape(fname) + "','" + Escape(lname) + "','" + Escape(cnic) + "','" + Escape(DOB) + "','" + Escape(gender) + "','" + Escape(address) + "','" + Escape(country) + "','" + Escape(city) + "','" + Escape(mNo) + "')";
                    res = db.IUD(query);
                    if (res != "0")
                    {
                        // Marks the MasterMuhafiz row for this number as Registered. The insurance
                        // insert below depends on this update succeeding.
                        query = "update MasterMuhafiz set RegStatus='Registered' where MSISDN='" + Escape(mNo) + "'";
                        res = db.IUD(query);
                        if (res != "0")
                        {
                            // PatientProfileId receives the user Guid, and VoiceCall and VideoCall
                            // start at 0, matching the SehatSahara path.
                            query = "insert into PatientInsurances(InsuranceProductId,MSISDN,PatientProfileId,ActivationDate,ExpiryDate,VoiceCall,VideoCall) values('" + Escape(insurance) + "','" + Escape(mNo) + "','" + id.ToString() + "','" + Escape(Adte) + "','" + Escape(edate) + "',0,0)";
                            res = db.IUD(query);
                        }
                        // Either the insurance insert's result or the failed update's "0". The
                        // earlier rows are kept in both cases.
                        return res;
                    }
                    else
                    {
                        // The profile insert failed: the user and its role link are deleted, and
                        // "0" is returned regardless of what the deletes report.
                        query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        query = "delete from [AspNetUserRoles] where [UserId]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        return "0";
                    }
                }
                else
                {
                    // The role insert failed: only the user row needs deleting.
                    query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                    res = db.IUD(query);
                    return "0";
                }
            }
            else
            { return res; }
            }
            }
        /// <summary>
        /// Only flips RegStatus to Registered for every MasterSehatSahara row with this MSISDN. It
        /// creates no accounts and returns the raw IUD result.
        /// </summary>
        public string SehatSaharaInsurance(string mN0)
        {
            string query = "update MasterSehatSahara set RegStatus='Registered' where MSISDN='" + Escape(mN0) + "'";

            String res = db.IUD(query);
            return res;
        }
        /// <summary>
        /// Returns every PatientInsurances row that matches both the mobile number and the product
        /// Id. Callers can use the row count to tell whether this product is already recorded for
        /// the number.
        /// </summary>
        public DataSet Checkinsurance(string mN0, string id)
        {
            string query = "Select * from  PatientInsurances where MSISDN='" + Escape(mN0) + "' and InsuranceProductId='" + Escape(id) + "'";

            return db.getTable(query);
        }
        /// <summary>
        /// MasterMuhafiz counterpart of SehatSaharaInsurance: a status flip only, returning the raw
        /// IUD result.
        /// </summary>
        public string MasterMuhafizInsurance(string mN0)
        {
            string query = "update MasterMuhafiz set RegStatus='Registered' where MSISDN='" + Escape(mN0) + "'";

            String res = db.IUD(query);
            return res;
        }
        /// <summary>
        /// Returns "3" when the e-mail is already a user name, "1" when a new account is created,
        /// and "0" when the user or role insert fails. Either way it ensures a PatientProfiles row
        /// exists, filling it with fixed placeholder name, CNIC, birth date, gender, address and
        /// city values plus the given mobile number.
        /// </summary>
        internal string RegisterUserOnly(Guid id, Guid securitystamp, string email, string pass, string mNo)
        {
            // The existing-account test here is on UserName, which the inserts below set to the
            // e-mail.
            string query = "select Id,[UserName] from [dbo].[AspNetUsers] where  [UserName]='" + Escape(email) + "'";

            DataSet dataSet = db.getTable(query);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                // Column 0 is Id. If several rows match, each one overwrites AlreadyRegister, so
                // the last row returned wins.
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    AlreadyRegister = row[0].ToString();
                }

                // Looks up the existing user's profile by the Id just captured.
                query = "select * from Patientprofiles where applicationuserid='" + Escape(AlreadyRegister) + "'";

                dataSet = db.getTable(query);
                // A placeholder profile is added only when the existing user has none. The
                // insert's result is ignored, and both branches return "3", so the caller cannot
                // tell whether a profile was just created.
                if (dataSet.Tables[0].Rows.Count < 1)
                {
                    query = "INSERT INTO [dbo].[PatientProfiles]([ApplicationUserId],[FirstName],[LastName],[CNIC],[DateOfBirth],[Gender],[Address],[Country],[City],[MobileNumber])VALUES ('" + Escape(AlreadyRegister) + "','New User','New','0000000000000','2000-01-01','male','abc','Pakistan','abc','" + Escape(mNo) + "')";
                    String q = db.IUD(query);
                    return "3";
                }
                else
                {
                    return "3";
                }
            }
            else
            {
                // The new account stores mNo as PhoneNumber, and pass is written into PasswordHash
                // as given.
                query = "INSERT INTO [dbo].[AspNetUsers]([Id],[Email],[EmailConfirmed],[PasswordHash],[SecurityStamp],[PhoneNumber],[PhoneNumberConfirmed],[TwoFactorEnabled],[LockoutEnabled],[AccessFailedCount],[UserName],[Role]) VALUES('" + id.ToString() + "','" + Escape(email) + "',0,'" + Escape(pass) + "','" + securitystamp.ToString() + "','" + Escape(mNo) + "',0,0,1,0,'" + Escape(email) + "','Patient')";
                String res = db.IUD(query);
                if (res != "0")
                {
                    query = "Insert into [AspNetUserRoles]([UserId],[RoleId]) values('" + id.ToString() + "','6d25f129-7a6f-4daf-b874-d4b97d221e1c')";
                    res = db.IUD(query);
                    if (res != "0")
                    {
                        // The placeholder profile's insert result is overwritten without being
                        // checked. "1" is returned once the user and role rows succeed, even if
                        // this profile insert reports "0".
                        query = "INSERT INTO [dbo].[PatientProfiles]([ApplicationUserId],[FirstName],[LastName],[CNIC],[DateOfBirth],[Gender],[Address],[Country],[City],[MobileNumber])VALUES ('" + id.ToString() + "','New User','New','0000000000000','2000-01-01','male','abc','Pakistan','abc','" + Escape(mNo) + "')";
                        res = db.IUD(query);
                        return "1";
                    }
                    else
                    {
                        // The role insert failed: the user and any role link for this Guid are
                        // removed, and "0" is returned.
                        query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        query = "delete from [AspNetUserRoles] where [UserId]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        return "0";
                    }
                }
                else
                {
                    // The user insert failed; the delete runs anyway and "0" is returned.
                    query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                    res = db.IUD(query);
                    return "0";
                }
            }
            
        }
        /// <summary>
        /// Writes password into PasswordHash unchanged, so the caller must pass whatever form is
        /// meant to be stored. Returns the raw IUD result.
        /// </summary>
        public string ChangePassword(string id, string password)
        {
            string query = "update AspNetUsers set PasswordHash='"+Escape(password)+"' where Id='" + Escape(id) + "'";
            String res = db.IUD(query);
            return res;
        }




        /// <summary>
        /// Returns "3" when the e-mail is already a user name, without touching any rows. Otherwise
        /// it creates the user with an empty PhoneNumber and Role 'Employee Doctor', links it to
        /// its own fixed role Id, and returns "1". Unlike the patient paths, no profile row is
        /// created. A failed role insert deletes the user and returns "0".
        /// </summary>
        internal string RegisterEmployeeDoctor(Guid id, Guid securitystamp, string email, string pass)
        {
            // The duplicate test is by UserName only; a matching phone number is not checked.
            string query = "select [UserName] from [dbo].[AspNetUsers] where  [UserName]='" + Escape(email) + "'";

            DataSet dataSet = db.getTable(query);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return "3";
            }
            else
            {
                // PhoneNumber is the empty literal, so this path never ties the account to a
                // mobile number.
                query = "INSERT INTO [dbo].[AspNetUsers]([Id],[Email],[EmailConfirmed],[PasswordHash],[SecurityStamp],[PhoneNumber],[PhoneNumberConfirmed],[TwoFactorEnabled],[LockoutEnabled],[AccessFailedCount],[UserName],[Role]) VALUES('" + id.ToString() + "','" + Escape(email) + "',0,'" + Escape(pass) + "','" + securitystamp.ToString() + "','',0,0,1,0,'" + Escape(email) + "','Employee Doctor')";
                String res = db.IUD(query);
                if (res != "0")
                {
                    // This role Id differs from the patient and simple-doctor ones, and it is the
                    // only role written for this kind of account.
                    query = "Insert into [AspNetUserRoles]([UserId],[RoleId]) values('" + id.ToString() + "','f2b15e8d-5fdb-4ef0-892b-8c6859665c3b')";
                    res = db.IUD(query);
                    if (res != "0")
                    {
                        return "1";
                    }
                    else
                    {
                        // Undo for a failed role link: delete the user, then any role row, then
                        // report "0".
                        query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        query = "delete from [AspNetUserRoles] where [UserId]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        return "0";
                    }
                }
                else
                {
                    // The user insert failed; the delete of that Id runs anyway before "0" is
                    // returned.
                    query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                    res = db.IUD(query);
                    return "0";
                }
            }



        }

        /// <summary>
        /// Identical flow to RegisterEmployeeDoctor, with Role 'Doctor' and a different fixed role
        /// Id. Returns "3" for an existing user name, "1" on success and "0" on failure.
        /// </summary>
        internal string RegisterSimpleDoctor(Guid id, Guid securitystamp, string email, string pass)
        {
            string query = "select [UserName] from [dbo].[AspNetUsers] where  [UserName]='" + Escape(email) + "'";

            DataSet dataSet = db.getTable(query);
            // Any existing row with this user name ends the call before anything is written.
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return "3";
            }
            else
            {
                // Only the Role text 'Doctor' distinguishes this insert from the employee-doctor
                // one.
                query = "INSERT INTO [dbo].[AspNetUsers]([Id],[Email],[EmailConfirmed],[PasswordHash],[SecurityStamp],[PhoneNumber],[PhoneNumberConfirmed],[TwoFactorEnabled],[LockoutEnabled],[AccessFailedCount],[UserName],[Role]) VALUES('" + id.ToString() + "','" + Escape(email) + "',0,'" + Escape(pass) + "','" + securitystamp.ToString() + "','',0,0,1,0,'" + Escape(email) + "','Doctor')";
                String res = db.IUD(query);
                if (res != "0")
                {
                    // The role Id links the account to the doctor role; it is different from the
                    // other two literals in this class.
                    query = "Insert into [AspNetUserRoles]([UserId],[RoleId]) values('" + id.ToString() + "','6c4f97e2-8bb8-44ac-989e-293469b33578')";
                    res = db.IUD(query);
                    if (res != "0")
                    {
                        return "1";
                    }
                    else
                    {
                        // The role link failed: the user and any role row are removed.
                        query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        query = "delete from [AspNetUserRoles] where [UserId]='" + id.ToString() + "'";
                        res = db.IUD(query);
                        return "0";
                    }
                }
                else
                {
                    // The user insert failed; only the delete of that Id runs.
                    query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                    res = db.IUD(query);
                    return "0";
                }
            }
        }

        /// <summary>
        /// Picks one of eight fixed queries by testing each filter against "", where an empty
        /// string means "do not filter on this field". The rows are consultations joined to the
        /// doctor and payment method: date as yyyy-mm-dd text, doctor full name, type, payment
        /// description, charges, consultation Id and PatientId, in that order. The inner joins drop
        /// consultations with no matching doctor profile or payment method. A null argument is not
        /// equal to "", so it takes the filtered branch and, through Escape, becomes the literal
        /// ''.
        /// </summary>
        internal DataSet GetReportDataWithDate(string id, string dateFromFinal, string dateToFinal, string doctorId,string serviceCharges)
        {
            // Empty id means all patients; a non-empty id adds PatientId to the where clause in
            // the branch below.
            if (id == "")
            {
                // Empty doctorId skips the doctor filter; otherwise
                // DoctorProfiles.ApplicationUserId must equal it.
                if (doctorId == "")
                {
                    // Empty serviceCharges skips the charge filter; otherwise ConsultationCharges
                    // must equal the given text after the server converts it.
                    if (serviceCharges == "")
                    {
                        // Style 120 truncated to 10 characters yields yyyy-mm-dd, and BETWEEN
                        // compares those strings including both ends. dateFromFinal and
                        // dateToFinal must therefore use the same yyyy-mm-dd form with zero
                        // padding, or the string order will not match date order.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            "  where  (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            ;
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // Date range plus charge filter, for all patients and all doctors.
                        String query = "select convert(varchar(10), ConsultationDate,120)," +
                            "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]"
                            + " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            "  where (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "') " +
                            "and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
                else
                {
                    if (serviceCharges == "")
                    {
                        // Date range plus doctor filter, for all patients and any charge.
                        String query = "select convert(varchar(10), ConsultationDate,120)," +
                        "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]"
                        + " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        "  where (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "') "

                        + "and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // Date range, doctor and charge filters, across all patients.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            "  where  (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "') "

                            + "and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
            }
            else
            {
                if (doctorId == "")
                {
                    if (serviceCharges == "")
                    {
                        // Patient-specific branches: the same date range test, now combined with
                        // PatientId equal to id.
                        String query = "select convert(varchar(10), ConsultationDate,120)," +
                            "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            ;
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // Patient, date range and charge filters.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                           + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                           + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                           + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                           " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                           " [ConsultationPaymentMethods].[Id]" +
                           "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                           + " and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
                else
                {
                    if (serviceCharges == "")
                    {
                        // Patient, date range and doctor filters.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // All four conditions apply: patient, date range, doctor and charge.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
            }
        }
        /// <summary>
        /// Same eight-way filter choice and date rules as GetReportDataWithDate, but with a wider
        /// row. After charges it adds the insurance product description, complaint, diagnosis,
        /// prescription, tests, remarks and consultation Id, and it drops PatientId. Column
        /// positions differ between the two methods: the Id is at index 5 there and index 11 here.
        /// </summary>
        internal DataSet GetReportDataWithDateNew(string id, string dateFromFinal, string dateToFinal, string doctorId, string serviceCharges)
            {
            if (id == "")
            {
                if (doctorId == "")
                {
                    if (serviceCharges == "")
                    {
                        // The left outer join keeps consultations that have no insurance product;
                        // their product description comes back null. The doctor and payment joins
                        // stay inner joins.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                            + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                            "  where  (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            ;
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // All patients and doctors, restricted to the date range and to one charge
                        // value.
                        String query = "select convert(varchar(10), ConsultationDate,120)," +
                            "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                            + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]"
                            + " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                            "  where (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "') " +
                            "and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
                else
                {
                    if (serviceCharges == "")
                    {
                        // All patients, date range and a single doctor.
                        String query = "select convert(varchar(10), ConsultationDate,120)," +
                        "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                        + " [InsuranceProducts].[Description],"
                        + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]"
                        + " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                        " [InsuranceProducts].[Id]" +
                        "  where (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "') "

                        + "and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // All patients, date range, doctor and charge.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                            + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                            "  where  (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "') "

                            + "and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
            }
            else
            {
                if (doctorId == "")
                {
                    if (serviceCharges == "")
                    {
                        // One patient within the date range, with no doctor or charge filter.
                        String query = "select convert(varchar(10), ConsultationDate,120)," +
                            "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                            + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                            "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            ;
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // One patient, date range and charge.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                           + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                           + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                           + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                           + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                           " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                           " [ConsultationPaymentMethods].[Id]" +
                           " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                           "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                           + " and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
                else
                {
                    if (serviceCharges == "")
                    {
                        // One patient, date range and doctor.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                        + " [InsuranceProducts].[Description],"
                        + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                        " [InsuranceProducts].[Id]" +
                            "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                    else
                    {
                        // Every filter applied: patient, date range, doctor and charge.
                        String query = "select convert(varchar(10), ConsultationDate,120),"
                            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                            + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                            "  where PatientId='" + Escape(id) + "' and (convert(varchar(10), ConsultationDate,120) between '" + Escape(dateFromFinal) + "' and '" + Escape(dateToFinal) + "')"
                            + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                        DataSet ds = db.getTable(query);
                        return ds;
                    }
                }
            }
        }


        /// <summary>
        /// Same seven columns as GetReportDataWithDate, with no date condition. There is no
        /// all-patients branch: PatientId is always filtered, so an empty id matches only rows
        /// whose PatientId is the empty string. Empty doctorId or serviceCharges drop those
        /// conditions, giving four query shapes.
        /// </summary>
        internal DataSet GetReportDataWithoutDate(string id, string doctorId, string serviceCharges)
        {
            // Only doctorId and serviceCharges are tested; id is used as given in all four
            // branches.
            if (doctorId == "")
            {
                if (serviceCharges == "")
                {
                    String query = "select convert(varchar(10), ConsultationDate,120),"
                        + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                        " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        "  where PatientId='" + Escape(id) + "'"
                        ;
                    DataSet ds = db.getTable(query);
                    return ds;
                }
                else
                {
                    // Patient plus charge filter; the charge is compared as quoted text.
                    String query = "select convert(varchar(10), ConsultationDate,120),"
                        + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                        " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        "  where PatientId='" + Escape(id) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                    DataSet ds = db.getTable(query);
                    return ds;

                }
            }
            else
            {
                if (serviceCharges == "")
                {
                    // Patient plus doctor filter.
                    String query = "select convert(varchar(10), ConsultationDate,120)," +
                    "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                    + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                    + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                    " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                    " [ConsultationPaymentMethods].[Id]" +
                    "  where PatientId='" + Escape(id) + "'"
                    + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "'";
                    DataSet ds = db.getTable(query);
                    return ds;
                }
                else
                {
                    // Patient, doctor and charge filters together.
                    String query = "select convert(varchar(10), ConsultationDate,120),"
                        + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],Consultations.Id,Consultations.PatientId"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                        " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        "  where PatientId='" + Escape(id) + "' " + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                    DataSet ds = db.getTable(query);
                    return ds;
                }
            }
        }
        /// <summary>
        /// Undated counterpart of GetReportDataWithDateNew: the same twelve columns, including the
        /// nullable insurance description. PatientId is always filtered, and the doctor and charge
        /// filters apply only when they are non-empty.
        /// </summary>
        internal DataSet GetReportDataWithoutDateNew(string id, string doctorId, string serviceCharges)
        {
            
            // As in GetReportDataWithoutDate, id itself is never tested for "".
            if (doctorId == "")
            {
                if (serviceCharges == "")
                {
                    // Every consultation of the patient, each with its clinical text fields and
                    // Id.
                    String query = "select convert(varchar(10), ConsultationDate,120),"
                        + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                            + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                            " [ConsultationPaymentMethods].[Id]" +
                            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]"  +
                        "  where PatientId='" + Escape(id) + "'"
                        ;
                    DataSet ds = db.getTable(query);
                    return ds;
                }
                else
                {
                    // Patient consultations with one charge value.
                    String query = "select convert(varchar(10), ConsultationDate,120),"
                        + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                        + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                        " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                        " [InsuranceProducts].[Id]" +
                        "  where PatientId='" + Escape(id) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                    DataSet ds = db.getTable(query);
                    return ds;

                }
            }
            else
            {
                if (serviceCharges == "")
                {
                    // Patient consultations handled by one doctor.
                    String query = "select convert(varchar(10), ConsultationDate,120)," +
                    "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                    + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                    + " [InsuranceProducts].[Description],"
                        + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                    + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                    " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                    " [ConsultationPaymentMethods].[Id]" +
                    " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                        " [InsuranceProducts].[Id]" +
                    "  where PatientId='" + Escape(id) + "'"
                    + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "'";
                    DataSet ds = db.getTable(query);
                    return ds;
                }
                else
                {
                    // Patient consultations for one doctor and one charge value.
                    String query = "select convert(varchar(10), ConsultationDate,120),"
                        + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
                        + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
                        + " [InsuranceProducts].[Description],"
                            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
                        + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
                        " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
                        " [ConsultationPaymentMethods].[Id]" +
                        " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
                            " [InsuranceProducts].[Id]" +
                        "  where PatientId='" + Escape(id) + "' " + " and DoctorProfiles.[ApplicationUserId]='" + Escape(doctorId) + "' and [ConsultationCharges]='" + Escape(serviceCharges) + "'";
                    DataSet ds = db.getTable(query);
                    return ds;
                }
            }
        }

        /// <summary>
        /// Returns the detailed twelve-column row for one consultation, but only if it belongs to
        /// the given patient. A consultation Id owned by someone else yields no rows.
        /// </summary>
        internal DataSet GetReportDetails(string id, int idOfconsultation)
        {

            // idOfconsultation is an int, so its ToString text contains only digits and an
            // optional minus sign and needs no Escape. The server converts the quoted value for
            // the Id comparison.
            String query = "select convert(varchar(10), ConsultationDate,120),"
            + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
            + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
            + " [InsuranceProducts].[Description],"
            + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks],Consultations.Id"
            + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
            " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
            " [ConsultationPaymentMethods].[Id]" +
            " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
            " [InsuranceProducts].[Id]" +
            "  where PatientId='" + Escape(id) + "' "  + " and Consultations.Id ='"+idOfconsultation.ToString()+"'";
            DataSet ds1 = db.getTable(query);
            return ds1;

            }
        /// <summary>
        /// Returns the VoiceCall and VideoCall counters for insurance rows whose expiry date, as
        /// yyyy-mm-dd text, is strictly earlier than date. date must use that same format for the
        /// string comparison to follow calendar order. PatientProfileId is matched against id,
        /// which the registration methods fill with the user Guid.
        /// </summary>
        public DataSet getCallCount(string id, string date)
        {
            String query = "select  VoiceCall,VideoCall from PatientInsurances where PatientProfileId='" + Escape(id) + "' and convert(varchar(10), ExpiryDate,120) < '" + Escape(date) + "'";
            DataSet ds1 = db.getTable(query);
            return ds1;
        }
        /// <summary>
        /// Looks up a consultation by Id with no patient check. It returns eleven columns: the
        /// detail set without the trailing Id.
        /// </summary>
        internal DataSet GetReportDetails1(int idOfconsultation)
        {



            String query = "select convert(varchar(10), ConsultationDate,120),"
          + "DoctorProfiles.FirstName +' '+DoctorProfiles.LastName,[ConsultationType],"
          + "[ConsultationPaymentMethods].[Description],[ConsultationCharges],"
          + " [InsuranceProducts].[Description],"
          + "[Complaint],[Diagnosis],[Prescription],[Tests],[Remarks]"
          + " from Consultations join DoctorProfiles on Consultations.[DoctorId]= [DoctorProfiles].[ApplicationUserId]" +
          " join [ConsultationPaymentMethods] on Consultations.[ConsultationPaymentMethodId]=" +
          " [ConsultationPaymentMethods].[Id]" +
          " left outer join [InsuranceProducts] on Consultations.[InsuranceProductId]=" +
          " [InsuranceProducts].[Id]" +
          "  where  Consultations.Id ='" + idOfconsultation.ToString() + "'";
            DataSet ds1 = db.getTable(query);
            return ds1;
        }


        /// <summary>
        /// Returns reward rows still valid today. The date text comes from this process's local
        /// clock in yyyy-MM-dd form, and because the comparison is &gt;=, a row whose ExpiryDate is
        /// today is still included.
        /// </summary>
        internal DataSet GetRewardId(string p)
        {
            String query = "select RewardId,VideoCall,VoiceCall from FreeRewardPatient where PatientProfileID ='"+Escape(p)+ "' and ExpiryDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
            DataSet ds1 = db.getTable(query);
            return ds1;
        }

        /// <summary>
        /// Same validity rule as GetRewardId, applied to FreeServicePatients and matched on
        /// patientid.
        /// </summary>
        internal DataSet GetFreeId(string p)
        {
            String query = "select FreeServiceID,VideoCall,VoiceCall from FreeServicePatients where patientid ='" + Escape(p) + "' and ExpiryDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
            DataSet ds1 = db.getTable(query);
            return ds1;
        }
        /// <summary>
        /// Same rule as GetRewardId, except the validity test uses EndDate on HealthCardLimitNews.
        /// </summary>
        internal DataSet GetHealthId(string p)
        {
            String query = "select HealthCardId,VideoCall,VoiceCall from HealthCardLimitNews where PatientId ='" + Escape(p) + "' and EndDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
            DataSet ds1 = db.getTable(query);
            return ds1;
        }

        /// <summary>
        /// id is a list of patient Ids separated by ';' that must end with ';'. The loop stops one
        /// short of the split count, so the piece after the last ';' is never used. For "a;b;" the
        /// split gives a, b and "": i=0 appends a' or PatientId =' and i=1 appends b', giving
        /// PatientId ='a' or PatientId ='b'. Passing "a;b" would drop b. A null id throws on Split.
        /// </summary>
        internal DataSet GetFamilyMembers(string id)
        {
            var fd = id.Split(';');
            String query = "select CorporatePanelRelationships.Description,FamilyMembers.ChildMobileNumber from FamilyMembers Join AspNetUsers on FamilyMembers.PatientId=AspNetUsers.Id Join CorporatePanelRelationships on  FamilyMembers.RelationShipId=CorporatePanelRelationships.Id where PatientId ='";
            // Count() here is the LINQ extension on the array, so it equals fd.Length. With a
            // trailing ';' the last element is always empty, which is why the loop skips it.
            for (int i = 0; i < fd.Count()-1; i++)
            {
                // True only on the last Id that is used. That Id closes the literal, while each
                // earlier one opens the next OR clause.
                if(i+1 == fd.Count() - 1)
                {
                    query = query + Escape(fd[i]) + "'";
                }
                else
                {
                    query = query + Escape(fd[i]) + "' or PatientId ='";
                }
                
            }
            DataSet ds1 = db.getTable(query);
            return ds1;
        }

        /// <summary>
        /// Unlike the other date filters, style 112 yields yyyymmdd with no separators, so sdate
        /// and enddate must be given in that compact form. BETWEEN includes both ends. It returns
        /// the Id, Prescription and ClaimStatus of the patient's consultations.
        /// </summary>
        internal DataSet GetConsultation(string p,string sdate,string enddate)
        {
            String query = "select Id,Prescription,ClaimStatus from Consultations where PatientId ='" + Escape(p) + "' and CONVERT(VARCHAR,ConsultationDate,112) between '"+Escape(sdate)+"' and '"+Escape(enddate)+"'";
            DataSet ds1 = db.getTable(query);
            return ds1;
        }

        /// <summary>
        /// Adds only the patient role link for a user that must already exist. It returns "1" on
        /// success and "0" otherwise. When the insert reports "0", both the user row and any role
        /// row for this Guid are deleted. Any exception from these calls is caught and turned into
        /// "0".
        /// </summary>
        internal string RegisterRole(Guid id)
        {
            string query = "Insert into [AspNetUserRoles]([UserId],[RoleId]) values('" + id.ToString() + "','6d25f129-7a6f-4daf-b874-d4b97d221e1c')";
            try
            {
                // Replaces the instance's shared helper, so every later call on this Logic object
                // also uses this new DB.
                db = new DB();
                string res = db.IUD(query);
                // Success is reported as the fixed "1" rather than the raw IUD result.
                if (res != "0")
                {
                        return "1";

                }
                else
                {
                    // Undo path: removes the whole account for this Guid, not just the failed role
                    // link.
                    query = "delete from [dbo].[AspNetUsers] where [Id]='" + id.ToString() + "'";
                    res = db.IUD(query);
                    query = "delete from [AspNetUserRoles] where [UserId]='" + id.ToString() + "'";
                    res = db.IUD(query);
                    return "0";
                }
            }
            catch (Exception)
            {

                // The exception is discarded. The caller receives the same "0" as an ordinary
                // failure and cannot tell whether any of the deletes ran.
                return "0";
            }
        }
    }
}
