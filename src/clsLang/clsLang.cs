namespace clsLang
{
    /// <summary>The texts the program shows, in English.</summary>
    public class clsLang
    {
        public static string g_LanguageCode = "EN";

        #region Common
        public static string msg_close = "Close";
        public static string msg_none = "None";
        public static string msg_year = "year(s)";
        public static string msg_com_error_01 = "An error occurred. {0}";
        public static string msg_db_error = "Could not open the database.";
        #endregion

        #region Register
        public static string msg_register = "Register";
        public static string msg_serialno = "Serial No";
        public static string msg_register_serialno = "Register the product";
        public static string msg_register_input_serialno = "Please enter the whole serial number (AAAAA-AAAAA-AAAAA-AAAAA).";
        public static string msg_register_reactivatekey = "Re-activate key";
        public static string msg_register_send_email = "Send the re-activate key to my e-mail address";
        public static string msg_register_network_fail = "Could not connect to the registration server. Please check the network connection.";
        public static string msg_register_internal_error = "The registration server reported an internal error.";
        public static string msg_register_wrong_serialno = "The serial number is not valid.";
        public static string msg_register_duplicate_serialno = "The serial number is already registered on another PC.";
        public static string msg_register_wrong_reactivatekey = "The re-activate key is not valid.";
        public static string msg_register_expired = "The license has expired.";
        public static string msg_register_check_fail = "The registration of this PC could not be confirmed.";
        public static string msg_register_reregister = "Re-register";
        public static string msg_quit = "Quit";
        #endregion

        #region License
        public static string msg_register_licensekey = "Register license key";
        public static string msg_register_licensekey_serialno = "If you have purchased a license key, please register it.";
        public static string msg_register_input_licensekey = "Please enter the whole license key (AAAAA-AAAAA).";
        public static string msg_register_wrong_licensekey = "The license key is not valid.";
        public static string msg_register_success_licensekey = "The license key has been registered for serial number {0}.";
        public static string msg_register_already_same_used_licensekey = "The license key is already registered for this serial number.";
        public static string msg_register_already_used_licensekey = "The license key is already used by serial number {0}.";
        public static string msg_license_same_key = "The license key {0} is registered now.";
        public static string msg_license_reregister = "Do you want to register the license key {0} instead?";
        public static string msg_license_used_all = "All purchased licenses of this key are in use.";
        public static string msg_license_usage = "Usage Info";
        public static string msg_licensekey = "License key";
        public static string msg_licensekey_forgot = "Forgotten license key? Click here to get your license key via the registered e-mail";
        public static string msg_licensekey_information = "License information";
        public static string msg_licensekey_latest = "Latest used license information";
        public static string msg_licensekey_success_send = "The license key has been sent to {0}.";
        public static string msg_licensekey_not_exist = "There is no license key for {0}.";
        public static string msg_product_information = "Product information";
        public static string msg_product_type = "Product type";
        public static string msg_product_type_genuine = "Genuine";
        public static string msg_product_type_evaluation = "Evaluation";
        public static string msg_purchase_date = "Purchase date";
        public static string msg_purchase_period = "Purchase period";
        public static string msg_purchase_later = "Purchase later";
        public static string msg_register_date = "Register date";
        public static string msg_expire_date = "Expires at";
        public static string msg_unlimited_license = "Unlimited";
        #endregion

        #region Password
        public static string msg_logon = "Log on";
        public static string msg_password = "Password";
        public static string msg_password_confirm = "Confirm password";
        public static string msg_password_new = "Please set the administrator password.";
        public static string msg_password_input = "Please enter the password.";
        public static string msg_password_mismatch = "The passwords do not match.";
        public static string msg_password_wrong = "The password is wrong.";
        public static string msg_password_save_server = "Save the password to the server";
        public static string msg_password_forgot = "Forgotten password? Click here to get it via the registered e-mail";
        public static string msg_password_success_send = "The password has been sent to {0}.";
        public static string msg_password_not_register_serialno = "The serial number is not registered.";
        public static string msg_password_not_register_email = "No e-mail address is registered.";
        public static string msg_password_not_register_password = "No password is saved on the server.";
        #endregion

        #region VersionUp
        public static string msg_versionup_test_fail = "There is nothing to update for version {0}.";
        public static string msg_versionup_test_success = "Version {0} has been applied.";
        public static string msg_wait = "Please wait...";
        #endregion
    }
}
