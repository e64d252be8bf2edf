/*
 * Declares a read-only view of a device configuration report: identity and network strings,
 * feature flags, usage counters, tray and media settings, and print, copy, photo and fax options.
 * Every member is a getter, so the interface offers no way to change a setting. Many values come
 * as a pair: a value and a bool flag with the same stem ending in Supported. Many string settings
 * also have an ArrayList partner ending in Support. The interface fixes no link between the
 * members of such a pair or group, so each implementation decides how they relate.
 */
using System.Xml.XPath;
using System.Collections;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Mapper to represent the access to the Device Configuration page.
    /// </summary>
    public interface DeviceConfigPageElementMapper
    {
        /// <summary>
        /// Identity strings are plain strings. The interface fixes no format for them and does not
        /// promise that any of them is non-empty.
        /// </summary>
        string ProductName { get; }
        string FormatterNumber { get; }
        string ProductSerialNumber { get; }
        string ServiceId { get; }
        string FirmwareDatecode { get; }
        string TelecomVersion { get; }
        /// <summary>
        /// AdfSupported and AdfInstalled are separate flags with no rule joining them, so a caller
        /// that needs both conditions must test both.
        /// </summary>
        bool AdfSupported { get; }
        bool AdfInstalled { get; }
        bool ColorSupported { get; }
        bool ColorEnabled { get; }
        /// <summary>
        /// The resolution string is a separate member from its flag. Nothing here says what the
        /// string holds when the flag is false.
        /// </summary>
        bool MaxMonoPrintResolutionSupported { get; }
        string MaxMonoPrintResolution { get; }
        bool MaxColorPrintResolutionSupported { get; }
        string MaxColorPrintResolution { get; }
        string ControllerNumber { get; }
        string DeviceDescription { get; }
        string DeviceLanguage { get; }
        /// <summary>
        /// ArrayList is untyped, so this interface fixes the element type of neither this list nor
        /// any other ...Support list. Callers must cast each element, and a wrong guess throws
        /// InvalidCastException.
        /// </summary>
        ArrayList DeviceLanguageSupport { get; }
        string AssetNumber { get; }
        string CompanyName { get; }
        string ContactPerson { get; }
        /// <summary>
        /// The password is exposed only as flags; no member returns the password itself.
        /// </summary>
        bool PasswordSet { get; }
        bool PasswordSetSupported { get; }
        /// <summary>
        /// IPv4 and IPv6 each have their own address string, status string and status list.
        /// </summary>
        string HardwareAddress { get; }
        string DefaultHostName { get; }
        string IpAddress { get; }
        string Ipv6Address { get; }
        string Ipv4Status { get; }
        string Ipv6Status { get; }
        ArrayList Ipv4StatusSupport { get; }
        ArrayList Ipv6StatusSupport { get; }
        bool ShowIpOnCpSupported { get; }
        bool ShowIpOnCp { get; }
        /// <summary>
        /// Memory sizes are strings, not numbers, so a caller must parse them before doing
        /// arithmetic.
        /// </summary>
        string TotalMemory { get; }
        string AvailableMemory { get; }
        /// <summary>
        /// Each page-description-language flag is independent. No member names a single active
        /// language.
        /// </summary>
        bool PclSupported { get; }
        bool Pcl5cSupported { get; }
        bool Pcl5eSupported { get; }
        bool PclXlSupported { get; }
        bool PsSupported { get; }
        bool PdfSupported { get; }
        /// <summary>
        /// Only DIMM1 exposes side sizes, side types and a type list. DIMM2 has just an enable
        /// flag.
        /// </summary>
        bool DIMM1Enabled { get; }
        bool DIMM2Enabled { get; }
        string DIMM1_Side1Size { get; }
        string DIMM1_Side1Type { get; }
        string DIMM1_Side2Size { get; }
        string DIMM1_Side2Type { get; }
        ArrayList DIMM1_TypeSupport { get; }
        /// <summary>
        /// Each page counter is an int paired with a ...Supported flag. The interface leaves open
        /// what the int returns when the flag is false, so read the flag first. An int counter
        /// cannot exceed 2,147,483,647.
        /// </summary>
        int TotalPagesPrinted { get; }
        bool TotalPagesPrintedSupported { get; }
        int TotalColorPagesPrinted { get; }
        bool TotalColorPagesPrintedSupported { get; }
        int TotalMonoPagesPrinted { get; }
        bool TotalMonoPagesPrintedSupported { get; }
        int TotalDuplexPagesPrinted { get; }
        bool TotalDuplexPagesPrintedSupported { get; }
        int TotalPagesMispicked { get; }
        bool TotalPagesMispickedSupported { get; }
        int TotalPagesJammed { get; }
        bool TotalPagesJammedSupported { get; }
        int TotalPagesEconomode { get; }
        bool TotalPagesEconomodeSupported { get; }
        int TotalPCL6PagesPrinted { get; }
        bool TotalPCL6PagesPrintedSupported { get; }
        int TotalPSPagesPrinted { get; }
        bool TotalPSPagesPrintedSupported { get; }
        int TotalPCLPagesPrinted { get; }
        bool TotalPCLPagesPrintedSupported { get; }
        int PhotoColorPagesPrinted { get; }
        bool PhotoColorPagesPrintedSupported { get; }
        int PhotoMonoPagesPrinted { get; }
        bool PhotoMonoPagesPrintedSupported { get; }
        /// <summary>
        /// Photo card insert counts are kept per card kind, each with its own flag. No total across
        /// kinds is exposed.
        /// </summary>
        int PhotoCompactFlashInsertCount { get; }
        bool PhotoCompactFlashInsertCountSupported { get; }
        int PhotoMemoryStickInsertCount { get; }
        bool PhotoMemoryStickInsertCountSupported { get; }
        int PhotoMemoryStickProInsertCount { get; }
        bool PhotoMemoryStickProInsertCountSupported { get; }
        int PhotoSmartMediaInsertCount { get; }
        bool PhotoSmartMediaInsertCountSupported { get; }
        int PhotoSecureDigitalInsertCount { get; }
        bool PhotoSecureDigitalInsertCountSupported { get; }
        int PhotoMMCInsertCount { get; }
        bool PhotoMMCInsertCountSupported { get; }
        int PhotoXDInsertCount { get; }
        bool PhotoXDInsertCountSupported { get; }
        int PictBridgePagesPrinted { get; }
        bool PictBridgePagesPrintedSupported { get; }
        int PictBridgeConnections { get; }
        bool PictBridgeConnectionsSupported { get; }
        /// <summary>
        /// Copy, scan and fax counters split flatbed and ADF pages into separate members, so any
        /// total must be summed by the caller.
        /// </summary>
        int CopyFlatbedPagesScanned { get; }
        bool CopyFlatbedPagesScannedSupported { get; }
        int CopyADFPagesScanned { get; }
        bool CopyADFPagesScannedSupported { get; }
        int CopyMonoPagesPrinted { get; }
        bool CopyMonoPagesPrintedSupported { get; }
        int CopyColorPagesPrinted { get; }
        bool CopyColorPagesPrintedSupported { get; }
        int ScanADFPagesToHost { get; }
        bool ScanADFPagesToHostSupported { get; }
        int ScanFlatbedPagesToHost { get; }
        bool ScanFlatbedPagesToHostSupported { get; }
        /// <summary>
        /// FaxEnabled and FaxSupported are independent bools, like AdfSupported and AdfInstalled.
        /// </summary>
        bool FaxEnabled { get; }
        bool FaxSupported { get; }
        int FaxADFPagesScanned { get; }
        bool FaxADFPagesScannedSupported { get; }
        int FaxFlatbedPagesScanned { get; }
        bool FaxFlatbedPagesScannedSupported { get; }
        int FaxPagesPrinted { get; }
        bool FaxPagesPrintedSupported { get; }
        int FaxPagesSentFromPC { get; }
        bool FaxPagesSentFromPCSupported { get; }
        int FaxPagesReceivedToPC { get; }
        bool FaxPagesReceivedToPCSupported { get; }
        int ScannerEngineTotalADFPages { get; }
        bool ScannerEngineTotalADFPagesSupported { get; }
        int ScannerEngineTotalFlatbedPages { get; }
        bool ScannerEngineTotalFlatbedPagesSupported { get; }
        int ScannerEnginePagesJammed { get; }
        bool ScannerEnginePagesJammedSupported { get; }
        /// <summary>
        /// The default paper size and type each return a string, with a separate list of options.
        /// </summary>
        string DefaultPaperSize { get; }
        ArrayList DefaultPaperSizeSupport { get; }
        string DefaultPaperType { get; }
        ArrayList DefaultPaperTypeSupport { get; }
        /// <summary>
        /// Trays 1 to 3 repeat the same six-member shape: size flag, size, size list, type flag,
        /// type and type list. Adding a tray means adding six members here and in every
        /// implementation.
        /// </summary>
        bool Tray1SizeSupported { get; }
        string Tray1Size { get; }
        ArrayList Tray1SizeSupport { get; }
        bool Tray1TypeSupported { get; }
        string Tray1Type { get; }
        ArrayList Tray1TypeSupport { get; }
        bool Tray2SizeSupported { get; }
        string Tray2Size { get; }
        ArrayList Tray2SizeSupport { get; }
        bool Tray2TypeSupported { get; }
        string Tray2Type { get; }
        ArrayList Tray2TypeSupport { get; }
        bool Tray3SizeSupported { get; }
        string Tray3Size { get; }
        ArrayList Tray3SizeSupport { get; }
        bool Tray3TypeSupported { get; }
        string Tray3Type { get; }
        ArrayList Tray3TypeSupport { get; }
        /// <summary>
        /// PaperOutTime is an int, while PaperOutAction is a string.
        /// </summary>
        int PaperOutTime { get; }
        string PaperOutAction { get; }
        bool ManualFeed { get; }
        bool ManualFeedSupported { get; }
        /// <summary>
        /// Duplex and DuplexBind each have their own Supported flag, and DuplexBind also has its
        /// own list.
        /// </summary>
        bool Duplex { get; }
        bool DuplexSupported { get; }
        string DuplexBind { get; }
        bool DuplexBindSupported { get; }
        ArrayList DuplexBindSupport { get; }
        /// <summary>
        /// MediaTypeModeSupport is the only list next to the media-type strings below; none of
        /// those strings has a list of its own.
        /// </summary>
        ArrayList MediaTypeModeSupport { get; }
        /// <summary>
        /// Each media type is a separate getter, so adding a media type means adding a member here
        /// and in every implementation.
        /// </summary>
        string PlainMediaType { get; }
        string HPMatte90gMediaType { get; }
        string HPMatte105gMediaType { get; }
        string HPMatte120gMediaType { get; }
        string HPMatte160gMediaType { get; }
        string HPCoverMediaType { get; }
        string HPMattePhotoMediaType { get; }
        string HPGlossy130gMediaType { get; }
        string HPGlossy120gMediaType { get; }
        string HPGlossy160gMediaType { get; }
        string HPTriGlossy160gMediaType { get; }
        string HPGlossyPhotoMediaType { get; }
        string HPPhotoMediaType { get; }
        string HPPhotoPlusMediaType { get; }
        string HPPremiumCoverMediaType { get; }
        string HPPremiumPlusPhotoMediaType { get; }
        string LightMediaType { get; }
        string MidWeightMediaType { get; }
        string HeavyMediaType { get; }
        string ExtraHeavyMediaType { get; }
        string CardStockMediaType { get; }
        string LightGlossyMediaType { get; }
        string GlossMediaType { get; }
        string HeavyGlossMediaType { get; }
        string XHeavyGlossyMediaType { get; }
        string CardGlossyMediaType { get; }
        string TransparencyMediaType { get; }
        string LabelsMediaType { get; }
        string LetterheadMediaType { get; }
        string EnvelopeMediaType { get; }
        string HeavyEnvelopeMediaType { get; }
        string PreprintedMediaType { get; }
        string PrepunchedMediaType { get; }
        string ColoredMediaType { get; }
        string BondMediaType { get; }
        string RecycledMediaType { get; }
        string RoughMediaType { get; }
        string HeavyRoughMediaType { get; }
        string ToughMediaType { get; }
        string OpaqueFilmMediaType { get; }
        bool AutoContinue { get; }
        bool AutoContinueSupported { get; }
        /// <summary>
        /// Copies has a Supported flag, unlike NumberCopies further down, which has none.
        /// </summary>
        int Copies { get; }
        bool CopiesSupported { get; }
        string Courier { get; }
        string Orientation { get; }
        bool Ret { get; }
        bool RetSupported { get; }
        bool WideA4 { get; }
        bool WideA4Supported { get; }
        /// <summary>
        /// Resolution and bits per pixel are separate strings for mono and color, and a Supported
        /// flag covers each pair.
        /// </summary>
        string MonoPrintResolution { get; }
        string MonoBitsPerPixel { get; }
        bool MonoPrintResolutionSupported { get; }
        string ColorPrintResolution { get; }
        string ColorBitsPerPixel { get; }
        bool ColorPrintResolutionSupported { get; }
        bool Economode { get; }
        bool EconomodeSupported { get; }
        int BlackPrintDensity { get; }
        bool BlackPrintDensitySupported { get; }
        bool FastFirstPageOut { get; }
        bool FastFirstPageOutSupported { get; }
        /// <summary>
        /// ConnectionTimeout is an int with its own flag, and JamRecovery is a string with a list.
        /// </summary>
        int ConnectionTimeout { get; }
        bool ConnectionTimeoutSupported { get; }
        string JamRecovery { get; }
        ArrayList JamRecoverySupport { get; }
        /// <summary>
        /// Of the PCL5 font settings, only the symbol set has a list. The source, number, pitch,
        /// point size and form lines are bare strings.
        /// </summary>
        string Pcl5FontSource { get; }
        string Pcl5FontNumber { get; }
        string Pcl5FontPitch { get; }
        string Pcl5FontPointSize { get; }
        string Pcl5SymbolSet { get; }
        ArrayList Pcl5SymbolSetSupport { get; }
        string Pcl5FormLines { get; }
        bool Pcl5LineTermination { get; }
        bool PsPrintError { get; }
        /// <summary>
        /// RestrictColor and MPACCOActive each have a Supported flag, and OverrideActive has none.
        /// </summary>
        bool RestrictColorSupported { get; }
        bool RestrictColor { get; }
        bool OverrideActive { get; }
        bool MPACCOActiveSupported { get; }
        bool MPACCOActive { get; }
        /// <summary>
        /// Sleep and auto-off delays are strings, not numbers.
        /// </summary>
        string SleepDelay { get; }
        string AutoOffDelay { get; }
        bool PhotoCardSupported { get; }
        bool PhotoCardEnabled { get; }
        string PhotoImageSize { get; }
        ArrayList PhotoImageSizeSupport { get; }
        bool PhotoNumCopiesSupported { get; }
        int PhotoNumCopies { get; }
        string PhotoOutputColor { get; }
        ArrayList PhotoOutputColorSupport { get; }
        /// <summary>
        /// CopyContrast and FaxContrast are the only members typed as the
        /// UiElementMapper.UiContrast enum rather than a string or bool.
        /// </summary>
        bool CopySupported { get; }
        bool CopyEnabled { get; }
        string CopyQuality { get; }
        ArrayList CopyQualitySupport { get; }
        UiElementMapper.UiContrast CopyContrast { get; }
        string Collation { get; }
        int NumberCopies { get; }
        /// <summary>
        /// The default reduce/enlarge string is paired with a list named
        /// DeviceReduceEnlargeSupport, which does not share its stem.
        /// </summary>
        string DefaultCopyReduceEnlarge { get; }
        ArrayList DeviceReduceEnlargeSupport { get; }
        int CopyOptionsCustom { get; }
        /// <summary>
        /// The fax resolution, glass page size and dial mode each return a string with a matching
        /// list.
        /// </summary>
        string FaxResolution { get; }
        ArrayList FaxResolutionSupport { get; }
        UiElementMapper.UiContrast FaxContrast { get; }
        string FaxGlassPageSize { get; }
        ArrayList FaxGlassPageSizeSupport { get; }
        string DialMode { get; }
        ArrayList DialModeSupport { get; }
        /// <summary>
        /// The redial conditions are three independent bools, so any combination can be reported.
        /// </summary>
        bool RedialOnBusy { get; }
        bool RedialOnNoAnswer { get; }
        bool RedialOnCommError { get; }
        string DialPrefixValue { get; }
        bool DetectDialTone { get; }
        bool BillingCodes { get; }
        /// <summary>
        /// The answer mode and ring pattern are strings with lists, while RingsToAnswer is an int
        /// without a flag.
        /// </summary>
        string AnswerMode { get; }
        ArrayList AnswerModeSupport { get; }
        int RingsToAnswer { get; }
        string AnswerRingPattern { get; }
        ArrayList AnswerRingPatternSupport { get; }
        bool ExtensionPhone { get; }
        /// <summary>
        /// SilenceDetection, FaxNumberConfirmation and V34 each pair a Supported flag with an
        /// Enabled flag.
        /// </summary>
        bool SilenceDetectionSupported { get; }
        bool SilenceDetectionEnabled { get; }
        bool FitToPage { get; }
        bool StampReceivedFaxes { get; }
        bool FaxNumberConfirmationSupported { get; }
        bool FaxNumberConfirmationEnabled { get; }
        bool FaxForwardEnabled { get; }
        bool BlockFaxesEnabled { get; }
        bool ErrorCorrectionEnabled { get; }
        bool V34Supported { get; }
        bool V34Enabled { get; }
        /// <summary>
        /// FaxSpeed combines all three shapes: a Supported flag, a string value and a list.
        /// </summary>
        bool FaxSpeedSupported { get; }
        string FaxSpeed { get; }
        ArrayList FaxSpeedSupport { get; }
        /// <summary>
        /// Each volume is a string with its own list.
        /// </summary>
        string LineMonitorVolume { get; }
        ArrayList LineMonitorVolumeSupport { get; }
        string AlarmVolume { get; }
        ArrayList AlarmVolumeSupport { get; }
        string RingVolume { get; }
        ArrayList RingVolumeSupport { get; }
        string KeyPressVolume { get; }
        ArrayList KeyPressVolumeSupport { get; }
        /// <summary>
        /// Each fax report setting is a string with a list. The confirmation list is named
        /// FaxConfirmationSupport, without Report.
        /// </summary>
        string FaxCallReport { get; }
        ArrayList FaxCallReportSupport { get; }
        string FaxConfirmationReport { get; }
        ArrayList FaxConfirmationSupport { get; }
        string FaxErrorReport { get; }
        ArrayList FaxErrorReportSupport { get; }
        bool IncludeFirstPageEnabled { get; }
        bool AutoLogPrintingEnabled { get; }
        /// <summary>
        /// The T30 trace setting is the last string and list pair.
        /// </summary>
        string T30TraceOptions { get; }
        ArrayList T30TraceOptionsSupport { get; }
    }
}
