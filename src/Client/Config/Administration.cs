/*
 * Reads on/off administration flags from the server settings and keeps them in static fields.
 * Either property getter loads both groups on first use, and LoadConfig reloads both on demand.
 * Load makes one server call per enum member. AdministrationSettings wraps the result so that any
 * key it does not hold reads as off.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// The administration settings on the server: setting "MandatoryField.X" or "Linking.X"
    /// with value "true" turns X on. The statics hold the last LoadConfig (loaded on first use).
    /// </summary>
    public class Administration
    {
        private static readonly Administration _instance = new Administration();
        private static AdministrationSettings<MandatoryField> _mandatoryFields;
        private static AdministrationSettings<Linking> _linkingSettings;

        private Administration()
        {
        }

        public static AdministrationSettings<MandatoryField> MandatoryFields
        {
            get
            {
                // Either getter reloads both groups, so the first use of one also fills the other.
                if (_mandatoryFields == null) _instance.LoadConfig();
                return _mandatoryFields;
            }
        }

        public static AdministrationSettings<Linking> LinkingSettings
        {
            get
            {
                if (_linkingSettings == null) _instance.LoadConfig();
                return _linkingSettings;
            }
        }

        public static Administration InstanceOf() => _instance;

        public void LoadConfig()
        {
            // Both fields are replaced, not merged. If the second load throws, the mandatory
            // fields are already new while the linking settings keep their old value.
            _mandatoryFields = Load<MandatoryField>();
            _linkingSettings = Load<Linking>();
        }

        private static AdministrationSettings<T> Load<T>()
        {
            var settings = new AdministrationSettings<T>();
            foreach (T key in System.Enum.GetValues(typeof(T)))
            {
                // A missing setting, or one with a null value, yields null here and so counts as
                // off.
                string value = ServerProvider.Server.ServerSettingDB.Get(typeof(T).Name + "." + key)?.Value;
                // Only "true" after trimming, in any case, turns a flag on. "TRUE " is on; "1" and
                // "yes" are off.
                settings.Add(key, string.Equals(value?.Trim(), "true", StringComparison.OrdinalIgnoreCase));
            }
            return settings;
        }
    }

    public class AdministrationSettings<T>
    {
        private readonly Dictionary<T, AdministrationSetting> _settings = new Dictionary<T, AdministrationSetting>();

        /// <summary>
        /// An unknown key yields a fresh off setting that is not stored, so setting IsAllowed on it
        /// changes nothing.
        /// </summary>
        public AdministrationSetting this[T key] => _settings.TryGetValue(key, out AdministrationSetting setting) ? setting : new AdministrationSetting();

        /// <summary>Whether the setting is on.</summary>
        public bool Contains(T key) => this[key].IsAllowed;

        /// <summary>
        /// Adding a key again overwrites the earlier value instead of throwing.
        /// </summary>
        internal void Add(T key, bool isAllowed) => _settings[key] = new AdministrationSetting { IsAllowed = isAllowed };
    }

    public class AdministrationSetting
    {
        public bool IsAllowed { get; set; }
    }

    /// <summary>
    /// Member names form part of the server setting keys, so renaming one changes which setting it
    /// reads.
    /// </summary>
    public enum Linking
    {
        /// <summary>A new contact of a company gets the company's categories.</summary>
        AllowShareCompanysContacts,
        /// <summary>Saving a contact links its companies to its categories.</summary>
        AllowShareContactsCompanies
    }

    /// <summary>
    /// As with Linking, each member name is part of its server key, so a rename points the flag at
    /// a different setting.
    /// </summary>
    public enum MandatoryField
    {
        ContactFirstNameField,
        ContactLastNameField,
        ContactPrefixField,
        ContactMiddleNameField,
        ContactJobTitleField,
        ContactWebsiteField,
        ContactCompanyField,
        ContactCategoryField,
        ContactEmailField,
        ContactPhoneNumberField,
        ContactAddressField,
        ContactBusinessCardField
    }
}
