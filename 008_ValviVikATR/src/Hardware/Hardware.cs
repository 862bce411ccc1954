/*
 * Declares the contracts and enums shared by machine plug-ins: interfaces a machine can implement
 * to expose a COM port, a configuration screen, crib settings and setting choices, plus crib,
 * issue-mode and tag-state enums. Behaviour lives in the implementing classes.
 */
namespace ValviVik.ATR.Hardware
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;

    #region Interfaces

    public interface IHaveComPort
    {
        string ComPort { get; set; }
    }

    public interface ISupplyMachineUserInterface
    {
        string ConfigTitle { get; }

        string ConfigDescription { get; }
        
        Type ControlType { get; }
    }

    /// <summary>
    /// The crib type that a machine plug-in reports for its crib (IMachine.CribType).
    /// </summary>
    public enum CribType
    {
        /// <summary>
        /// Values are given explicitly, so each member keeps its number whatever the declaration
        /// order or later additions.
        /// </summary>
        ProLocker = 13,
        ModuLock = 14,
        MultiStoreElectronicLock = 19,
        DevLocker = 30
    }

    public enum IssueMode
    {
        /// <summary>
        /// Numbering is implicit from zero (Interactive 0, Passive 1, Mixed 2, ...), so inserting a
        /// member shifts every later value.
        /// </summary>
        Interactive, Passive, Mixed,
        ReturnOnly, SingleItem, Box, Kiosk, UserChoosesIssueQuantity, PickUpFromBin, Vend,
        StandardIssue, Lock, PostTransaction, QuantityAndBin, Sync, TakeForPick,
        /// <summary>
        /// These aliases all equal Passive (1), so RFID == Passive is true and a switch cannot hold
        /// separate cases for them.
        /// </summary>
        RFID = Passive, KeyedIssue = Passive, Optional = Passive, Mass = Passive, ActiveIssue = Passive, PassiveSingleIssue = Passive
    }

    /// <summary>
    /// Marks a machine's own screen (a configuration or diagnostics control) that the kiosk shows.
    /// </summary>
    public interface IMachineUserInterface
    {
    }

    /// <summary>
    /// Marks a self-service kiosk machine, which has its own screen flow.
    /// </summary>
    public interface IKiosk
    {
    }

    public interface INeedATRSettings
    {
        /// <summary>
        /// Handlers receive a crib number; with several subscribers, raising the event returns only
        /// the last handler's result, and with none the event is null.
        /// </summary>
        event Func<int, ApplicationSettingsBase> GetCribSettings;
    }

    public interface ICompositeSettings
    {
        Dictionary<string, ISettingsHelper> CompositeSettings { get; }
    }

    public interface ISettingsHelper
    {
        ApplicationSettingsBase GetDefaultSettings(Type machineType);

        ApplicationSettingsBase GetCribSettings(int crib, Type machineType);
        
        int? GetCribType();

        bool IsBrowsable(string propertyName);

        IEnumerable<string> GetAllCategories ();
        
        string GetCategory(string propertyName);
        
        bool IsReadOnly(string propertyName);
        
        bool IsVisibleCentrally(string propertyName);
        
        bool IsMasked(string propertyName);
    }

    public interface IProvideSettingsChoices
    {
        IEnumerable<SettingChoice> GetChoices(string propertyName);
    }

    public interface ITagReaderSetting : IProvideSettingsChoices
    {
        string TagReader
        {
            get;
            set;
        }
    }

    #endregion

    /// <summary>
    /// Unknown is zero, so it is the default of an unset TagState.
    /// </summary>
    public enum TagState
    {
        Unknown,
        Visible,
        Invisible
    }
}
