namespace Garnebex.Courier.Common.CourierCommon.Events
{
    /// <summary>
    /// Class of an event for grouping and pairing. Stored as an int; the values follow declaration
    /// order.
    /// </summary>
    public enum EventsClassifierTypes
    {
        /// <summary>
        /// Fire.
        /// </summary>
        Pojar,

        /// <summary>
        /// Fire, information only.
        /// </summary>
        InfoPojar,

        /// <summary>
        /// Alarm.
        /// </summary>
        Trevoga,

        /// <summary>
        /// Fire reset.
        /// </summary>
        SbrosPojara,

        /// <summary>
        /// Link with the monitoring station lost.
        /// </summary>
        SvjazSPultomNJ,

        /// <summary>
        /// Link with the monitoring station restored.
        /// </summary>
        SvjazSPultomVJ,

        /// <summary>
        /// Fault.
        /// </summary>
        Neispravnost,

        /// <summary>
        /// Fault cleared.
        /// </summary>
        NeispravnostVosstanovlena,

        /// <summary>
        /// Channel state: alternative channel.
        /// </summary>
        KanalSostojanieAlternative,

        /// <summary>
        /// Channel state: main channel.
        /// </summary>
        KanalSostojanieBased,

        /// <summary>
        /// Channel state: repeater.
        /// </summary>
        KanalSostojanieRepeater,

        /// <summary>
        /// Channel state: slave.
        /// </summary>
        KanalSostojanieSlave,

        /// <summary>
        /// Channel state: test report.
        /// </summary>
        KanalSostojanieTestReport,

        /// <summary>
        /// Enclosure closed.
        /// </summary>
        KorpusNormal,

        /// <summary>
        /// Enclosure tamper (Rostra).
        /// </summary>
        KorpusTamperRostra,

        /// <summary>
        /// Enclosure tamper, general.
        /// </summary>
        KorpusTamperObshij,

        /// <summary>
        /// Alarm reset, information only.
        /// </summary>
        InfoSbrosTrevogi,

        /// <summary>
        /// Alarm reset.
        /// </summary>
        SbrosTrevogi,

        /// <summary>
        /// Armed.
        /// </summary>
        PostanovkaNaOhranu,

        /// <summary>
        /// Disarmed.
        /// </summary>
        SnjatieSOhrany,

        /// <summary>
        /// Disarmed by PIN code.
        /// </summary>
        SnjatieSOhranyPoPinkodu,

        /// <summary>
        /// Disarmed on alarm.
        /// </summary>
        SnjatieSOhranyPoTrevoge,

        /// <summary>
        /// Disarmed by an unknown user.
        /// </summary>
        SnjatieSOhranyNeoIzvestnym,

        /// <summary>
        /// Disarmed from the control panel on alarm.
        /// </summary>
        SnjatieSOhranyPKPoTrevoge,

        /// <summary>
        /// Technical alarm.
        /// </summary>
        TehTrevoga,

        /// <summary>
        /// Technical alarm reset.
        /// </summary>
        TehSbrosTrevogi,

        /// <summary>
        /// Message to view.
        /// </summary>
        InfoViewMessage,

        /// <summary>
        /// License warning.
        /// </summary>
        InfoLicenseAlarm,

        /// <summary>
        /// License expired.
        /// </summary>
        InfoLicenseEnd,

        /// <summary>
        /// General information.
        /// </summary>
        InfoCommon,

        /// <summary>
        /// Fire attention, information only.
        /// </summary>
        InfoPojarnoeVnimanie,

        /// <summary>
        /// Fire attention.
        /// </summary>
        Pojarnoevnimanie,

        /// <summary>
        /// Enclosure tamper, information only.
        /// </summary>
        InfoKorpusTamper,

        /// <summary>
        /// Verification state.
        /// </summary>
        InfoSostojaniePoverki,

        /// <summary>
        /// Works started.
        /// </summary>
        NachaloRabot,

        /// <summary>
        /// Works finished.
        /// </summary>
        OkonchaniyeRabot
    }
}
