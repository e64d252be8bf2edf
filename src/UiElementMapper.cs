using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Com.HP.HPXML.Mapper
{
	/// <summary>
	/// Base class for Ui to Xml mappers.
	/// </summary>
	public abstract class UiElementMapper
	{
		// enumeration for allowed access on elements.
		public enum UiAccessOption
		{
			/// <summary>
			/// notSet = 0 here and in most enums below makes a default-initialised field read as
			/// unset.
			/// </summary>
			notSet = 0,
			readWrite,
			readOnly,
			writeOnly,
			disabled
		}

		// alert severity enumeration
		[Serializable()]
		public enum UiAlertSeverity
		{
			notSet = 0,
			warning,
			strictWarning,
			error
		}

		// alert detail categories
		[Serializable()]
		public enum UiAlertDetailsCategory
		{
			notSet = 0,
			doorCoverLocation,
			errorCode,
			jamLocation,
			jamClearAccessLocation,
			inputBin,
			mediaSize,
			mediaType,
			markerColor,
			userAction
		}

		// alert detail actions
		public enum UiAlertDetailsUserAction
		{
			notSet = 0,
			pressOK,
			powerCycle
		}

		// door/cover location
		public enum UiDoorCoverLocation
		{
			notSet = 0,
			frontDoor,
			cover,
			rearDoor,
			lowerRightDoor,
			upperRightDoor
		}

		// input bins
		public enum UiInputBin
		{
			notSet = 0,
			adf,
			flatbed,
			tray1,
			tray2,
			tray3,
			manualFeed,
			multiPurposeTray
		}

		// jam clear access location
		public enum UiJamClearAccessLocation
		{
			notSet = 0,
			frontDoor,
			cover,
			rearDoor,
			lowerRightDoor,
			upperRightDoor,
			tray1,
			tray2,
			tray3,
			tray1AndRearDoor
		}

		// Jam Locations
		public enum UiJamLocation
		{
			notSet = 0,
			outputBin,
			tray1,
			tray2,
			tray3,
			cartridgeArea,
			printPaperPath,
			unknownJamLocation
		}
		
		//Media size
		public enum UiMediaSize
		{
			notSet = 0,
			any,
			custom,
			na_letter_85x11in,
			na_legal_85x14in,
			na_executive_725x105in,
			na_foolscap_85x13in,
			na_ledger_11x17in,
			na_tabloidextra_12x18in,
			na_index4x6_4x6in,
			na_index5x8_5x8in,
			iso_a3_297x420mm,
			iso_a4_210x297mm,
			iso_a5_148x210mm,
			iso_a6_105x148mm,
			iso_ra3_305x430mm,
			iso_sra3_320x450mm,
			jis_b4_257x364mm,
			jis_b5_182x257mm,
			om_smallphoto_100x150mm,
			prc_8k_270x390mm,
			prc_16k_195x270mm,
			prc_8k_260x368mm,
			prc_16k_184x260mm,
			prc_8k_273x394mm,
			prc_16k_197x273mm,
			jpn_hagaki_100x148mm,
			jpn_oufuku_148x200mm,
			na_number10_4125x95in,
			na_monarch_3875x75in,
			iso_b5_176x250mm,
			iso_c5_162x229mm,
			iso_dl_110x220mm
		}

		//Media type
		public enum UiMediaType
		{
			notSet = 0,
			plain,
			HPLaserJet90gsm,
			HPColorLaser105gsm,
			HPMatte120gsm,
			HPMatte160gsm,
			HPMatteCover200gsm,
			HPGlossy120gsm,
			HPGlossy130gsm,
			HPGlossy160gsm,
			HPTrifoldBrochureGlossy,
			HPGlossPhoto220gsm,
			light,
			midweight,
			heavy,
			extraHeavy,
			cardstock,
			heavyGlossy,
			extraHeavyGloss,
			cardGlossy,
			transparencyColorLaser,
			labels,
			stationeryletterhead,
			envelope,
			heavyEnvelope,
			stationerypreprinted,
			stationeryprepunched,
			color,
			recycled,
			bond,
			rough,
			heavyRough,
			toughPaper,
			filmOpaque,
		}

		// IPv6 host name priority
		public enum UiHostNamePriority
		{
			/// <summary>
			/// There is no notSet member here, so a default value is BootpManualDefault.
			/// </summary>
			BootpManualDefault = 0,
			Dhcpv4,
			Dhcpv6
		}

		// Lists the default status categories
		[Serializable()]
		public enum UiStatusCategory
		{
			/// <summary>
			/// Shares many member names with UiProductStatusAlertID but not their numbers:
			/// cartridgeLow is 4 here and 2 there. Convert between the two by name, never by
			/// casting.
			/// </summary>
			notSet = 0,
			badDuplexerConnection,
			calibrating,
			cancelJob,
			cartridgeLow,
			cartridgeMissing,
			cartridgeVeryLow,
			closeDoorOrCover,
			coolDownMode,
			defectiveMemory,
			genericProductPrompt,
			printerError,
			incompatibleConsumable,
			incorrectCartridge,
			initializing,
			inPowerSave,
			insertOrCloseTray2,
			installFuser,
			jamInPrinter,
			manualDuplex,
			manuallyFeed,
			missingMemory,
			misprint,
			mpaccoActive,
			outputBinFull,
			paperPrompt,
			printerMispick,
			printFailure,
			processing,
			ready,
			rearShippingMaterialInPlace,
			replaceCartridgeOut,
			replacePickRoller,
			rotatePaperInTray,
			rotatingCarousel,
			shuttingDown,
			tonerSealInPlace,
			trayEmptyOrOpen,
			unexpectedSizeInTray,
			unknown,
			unsupportedCartridge,
			upgradeFailed,
			upgrading,
			usedConsumable,
			adfError,
			faxError,
			nUpCopy,
			fitToPage,
			scanButton,
			scanLocked,
			scanning,
			selectDestination,
			scanHostTimeout,
			faxing,
			faxMemoryFull,
			dialing,
			noDialTone,
			noAnswer,
			pendingRedial,
			connecting,
			sendingPage,
			pageSent,
			receivingFax,
			blockingFax,
			faxReceived,
			cleaning,
			readingPhotoMemoryCard,
			insertPhotoMemoryCard,
			notFoundPhotoMemoryCard,
			rotateProof,
			photoMemoryCardError,
			unsupportedPhotoMemoryCard,
			disabledPhotoMemoryCard,
			personalityJobError,
            deviceInteraction,
			scannerAdfDoorOpen,
			scannerAdfLoaded,
			scannerAdfJam,
			scannerAdfMispick,
			hardError,
			copying,
			insufficientMemory,
			scanWaitingForPC,
			scanProcessing,
			scanToDestinationNotSet,
			scannerError,
			faxProcessing,
			faxDialing,
			faxConnecting,
			faxSending,
			faxReceiving,
			faxBlocking,
			faxSendError,
			faxErrorStorageFull,
			faxReceiveError,
			massStorageFilesFound,
			memoryCardError,
			memoryCardPhotosNotFound
		};

		// Lists the product status alert identifiers
		[Serializable()]
		public enum UiProductStatusAlertID
		{
			/// <summary>
			/// The numbers differ from UiStatusCategory for the same names, so map by name.
			/// </summary>
			notSet = 0,
			badDuplexerConnection,
			cartridgeLow,
			cartridgeMissing,
			cartridgeVeryLow,
			closeDoorOrCover,
			defectiveMemory,
			hardError,
			printerError,
			incompatibleConsumable,
			incorrectCartridge,
			inPowerSave,
			insertOrCloseTray2,
			installFuser,
			insufficientMemory,
			jamInPrinter,
			manualDuplex,
			manuallyFeed,
			missingMemory,
			misprint,
			mpaccoActive,
			outputBinFull,
			paperPrompt,
			printerMispick,
			printFailure,
			rearShippingMaterialInPlace,
			replaceCartridgeOut,
			rotatePaperInTray,
			replacePickRoller,
			tonerSealInPlace,
			trayEmptyOrOpen,
			unexpectedSizeInTray,
			unknown,
			unsupportedCartridge,
			upgradeFailed,
			usedConsumable
		};

		// Ipv4 configuration methods
		public enum UiIPConfigurationMethods
		{
			notSet = 0,
			MANUAL,
			DHCP,
			BOOTP,
			AUTO,
			NOTCONFIGURED,
			DEFAULT
		}

		// Port configurations
		public enum UiPortConfiguration
		{
			notSet = 0,
			AUTO,
			Item10TX_HALF,
			Item10TX_FULL,
			Item100TX_HALF,
			Item100TX_FULL,
			Item1000TX_FULL,
			S100,
			S200,
			S400,
			S800,
			S1600
		}

		// Eletrophotographic print engine modes
		public enum UiExtendedPrintModeTypes
		{
			/// <summary>
			/// There is no notSet member, so a default value is Fusing.
			/// </summary>
			Fusing,
			Transfer,
			DuplexTranfer,
			Toner,
			Discharge
		}

		// Fax result codes
		public enum UiFaxResultCode
		{
			/// <summary>
			/// There is no notSet member, so a default value is archiveError.
			/// </summary>
			archiveError,
			blacklist,
			busy,
			colorUnsupported,
			commError,
			discarded,
			documentJam,
			doorOpen,
			error,
			noAnswer,
			noDialTone,
			noDocument,
			noFaxDetected,
			ok,
			outOfMemory,
			pcDisconnected,
			pending,
			phoneLineUnavailable,
			powerFail,
			remoteNotColor,
			stop,
			storageFull,
		};

		// Fax sesssion list items
		public enum UiFaxSessionTypeList
		{
			/// <summary>
			/// There is no notSet member, so a default value is send.
			/// </summary>
			send,
			receive,
			pollSend,
			pollReceive,
			receiveOrPollSend,
			pollReceiveMonitorDial,
			monitorDial,
			redial,
			delayedSend,
			unknown
		};

		// Copy quality contrast values
		public enum UiContrast
		{
			/// <summary>
			/// The values are explicit, from 0 to 10 with normal at 5, so each step is one unit.
			/// </summary>
			light5=0, // (Lightest)
			light4=1,
			light3=2,
			light2=3,
			light1=4,
			normal=5,
			dark1=6,
			dark2=7,
			dark3=8,
			dark4=9,
			dark5=10 // (Darkest)
		};

		//Email alerts settings
		public enum UiEmailAlertList
		{
			/// <summary>
			/// The values are explicit and start with paperOut at 0, so a default value is
			/// paperOut, not an unset state.
			/// </summary>
			paperOut = 0,
			cartridgeLow = 1,
			nonHpSupplyDetected = 2,
			unauthorizedSupply = 3,
			replaceCartridge = 4,
			imageDrumLow = 5,
			replaceImageDrum = 6,
			doorOpen = 7,
			paperJam = 8,
			mispick = 9,
			manualFeedMode = 10,
			insufficientMemory = 11,
			unexpectedPaperSize = 12			
		}
		public enum UiEmailAddressIds
		{
			/// <summary>
			/// A default value is address1.
			/// </summary>
			address1 = 0,
			address2 = 1
		}

		// Consumable label codes
		public enum UiConsumableLabelCodes
		{
			notSet = 0,
			// Typical series is:  multi-color, black, cyan, magenta, yellow
			multi,
			black,
			cyan,
			magenta,
			yellow
		}

		// Consumable authorization states
		public enum UiConsumablesAuthorizationState
		{
			notSet = 0,
			defectiveMemory,
			geniuneHPUnsupported,
			misinstalled,
			missing,
			missingMemory,
			used,
			ok,
			unknown,
			unsupported
		}

		// Consumable measured quantity states
		public enum UiConsumablesMeasuredQuantityState
		{
			notSet = 0,
			ok,
			low,
			veryLow,
			outRegular,
			outOverrideActive
		}

		// Consumable state actions
		public enum UiConsumableStateAction
		{
			notSet = 0,
			none,
			continueRegular,
			continueInBlack,
			stop
		}

		// Consumable brand options
		public enum UiConsumablesBrandOptions
		{
			notSet = 0,
			HP,
			clone,
			unknown
		}

		#region member variables

		// XmlObjectManager object reference
		private XmlObjectManager _xmlObjManager;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlObjManager"></param>
		protected UiElementMapper(XmlObjectManager xmlObjManager)
		{
			// The reference is stored as given, without a null check.
			this._xmlObjManager = xmlObjManager;
		}

		/// <summary>
		/// XmlObjectManager object reference
		/// </summary>
		protected XmlObjectManager ObjectManager
		{
			get
			{
				return this._xmlObjManager;
			}
		}

		/// <summary>
		/// Reads the contents of the specified file and puts it into a list.
		/// </summary>
		/// <param name="pathName">The name of the file</param>
		/// <returns>A list containing the contents of the file</returns>
		protected List<KeyValuePair<string, string>>
			LoadStringMap(string assemblyName, string pathName, bool test)
		{
			// Assembly.Load runs outside the try, so a missing assembly throws to the caller. A
			// missing resource gives a null stream; the StreamReader constructor then throws
			// inside the try, and the method returns an empty list.
			using(Stream stream = Assembly.Load(assemblyName).GetManifestResourceStream(pathName))
			{
			// Entries keep file order and duplicates. Each duplicate key later adds its own item
			// in the list overload of GetMappedEnumerationList.
			List<KeyValuePair<string, string>> returnList = new List<KeyValuePair<string,string>>();

			StreamReader sr = null;
			String line;
			String[] strLine;
			try 
			{
				sr = new StreamReader(stream);
				while ((line = sr.ReadLine()) != null) 
				{
					// Lines are trimmed before the '#' test, so an indented comment line is still
					// skipped.
					line = line.Trim();
					if (!line.StartsWith("#"))
					{
						// Splits at every '=' and uses only the first two parts, so "a=b=c" maps a
						// to b. A blank line splits to one empty key and is skipped, and so is a
						// non-blank line without '='.
						strLine = line.Split('=');
						// Check for empty entry
						if (!strLine[0].Equals("") && strLine.Length > 1)
							returnList.Add(new KeyValuePair<string, string>(strLine[0], strLine[1]));
					}
				}

				return returnList;
			}
			catch (Exception e) 
			{
				// A failure is written to the console, and the caller gets the entries read
				// before it.
				Console.WriteLine("Exception: " + e.Message);
			}
			finally 
			{
				if (sr != null) 
					sr.Close();
			}
			
			return returnList;
		}
		}

		/// <summary>
		/// Reads the contents of the specified file and puts it into a string collection.
		/// </summary>
		/// <param name="pathName">The name of the file</param>
		/// <returns>A collection containing the contents of the file.</returns>
		protected System.Collections.Specialized.NameValueCollection
			LoadStringMap(string assemblyName, string pathName)
		{
			// Uses the same file format and failure behaviour as the list overload.
			using(Stream stream = System.Reflection.Assembly.Load(assemblyName).GetManifestResourceStream(pathName))
			{
				// A NameValueCollection built this way compares keys case-insensitively. Assigning
				// through the indexer replaces an earlier value, so the last duplicate key wins.
				System.Collections.Specialized.NameValueCollection returnCollection =
					new System.Collections.Specialized.NameValueCollection();
				string line;
				string[] strLine;
				StreamReader sr = null;

				try 
				{
					sr = new StreamReader(stream);
					while ((line = sr.ReadLine()) != null) 
					{
						line = line.Trim();
						if (! line.StartsWith("#"))
						{
							strLine = line.Split('=');
							// Check for empty entry
							if (!strLine[0].Equals("") && strLine.Length > 1)
								returnCollection[strLine[0]] = strLine[1];
						}
					}
					return returnCollection;
				}
				catch (Exception e) 
				{
					Console.WriteLine("Exception: " + e.Message);
				}
				finally 
				{
					if (sr != null) 
						sr.Close();
				}

				return returnCollection;
			}
		}

		/// <summary>
		/// Returns the string value corresponding to the UI string id.
		/// If input is null, null is returned.
		/// </summary>
		/// <param name="inputString">The UI string id</param>
		/// <param name="stringMap">The collection containing the mapping strings</param>
		/// <returns>The mapped String value or null, if the input is null</returns>
		protected String GetMappedString(string inputString,
			System.Collections.Specialized.NameValueCollection stringMap)
		{
			// A missing key gives placeholder text rather than null; only a null id gives null.
			// For example, an absent id "foo" returns "String foo not available in String Map".
			// The lookup ignores key case.
			string returnString = null;
			if (inputString != null)
			{
				if (stringMap[inputString] != null)
				{
					returnString = stringMap[inputString];
				}
				else
				{
					returnString = "String " + inputString + " not available in String Map";
				}
			}
			return returnString;
		}
		
		/// <summary>
		/// Returns the enumeration value corresponding to the UI string.
		/// If input is null, null is returned.
		/// </summary>
		/// <param name="inputString">The UI string</param>
		/// <param name="stringMap">The collection containing the mapping strings</param>
		/// <returns>The mapped string corresponding to the UI string or null, if the input is null</returns>
		protected String GetReverseMappedString(string inputString,
			System.Collections.Specialized.NameValueCollection stringMap)
		{
			// Scans in insertion order and returns the first key whose value matches with
			// case-sensitive equality. Returns null when nothing matches.
			string returnString = null;
			if (inputString != null)
			{
				//loop through the string map collection and compare values
				for (int idx = 0; idx < stringMap.Count; idx++)
				{
					//get the key (Id) of the entry using its index
					String keyId = stringMap.GetKey(idx);

					//compare the current item in stringMap with the input string.
					//if we find a match, our work is done (we return the key Id).
					if (stringMap[keyId].Equals(inputString))
					{
						returnString = keyId;
						break;
					}
				}
			}
			return returnString;
		}

		/// <summary>
		/// Get the enumerated object from the string
		/// </summary>
		/// <param name="enumValue">The string value of the enumerated object</param>
		/// <param name="enumType">The type of the enumerated object</param>
		/// <remarks> Pass in the string value of the enumerated object and the type of the enumerated object into the method</remarks>
		/// <returns>The enumerated object</returns>
		protected object GetEnumeration(string enumValue, System.Type enumType)
		{
			// Enum.Parse here is case-sensitive and also accepts numeric strings. It throws
			// ArgumentException for an unknown name and ArgumentNullException for null. The result
			// is boxed.
			return Enum.Parse(enumType, enumValue); 
		}
		
		/// <summary>
		/// Returns the mapped enumeration list items
		/// </summary>
		/// <param name="inputList">The UI enum list to use</param>
		/// <param name="stringMap">The map containing the mapping strings</param>
		/// <returns></returns>
		protected List<EnumerationListItem>
			GetMappedEnumerationList(Array inputList,
			List<KeyValuePair<string, string>> stringMap,
			bool localize)
		{
			// Null or empty input returns null, not an empty list.
			List<EnumerationListItem> returnList = null;
			if (inputList != null)
			{
				if (inputList.Length > 0)
				{
					returnList = new List<EnumerationListItem>();
					// Each element is cast to string, so the input must be a string array; an
					// array of enum values throws InvalidCastException. Every map entry with a
					// matching key adds an item, so duplicate keys give several items for one
					// input.
					foreach (string listEntry in inputList)
					{
						bool foundEntry = false;
						stringMap.ForEach(delegate(KeyValuePair<string, string> keyVal)
						{
							if (keyVal.Key.Equals(listEntry))
							{
								EnumerationListItem itemList = new EnumerationListItem(keyVal.Value, listEntry, localize);
								returnList.Add(itemList);
								foundEntry = true;
							}
						});
						if (!foundEntry)
						{
							string errString = "Entry " + listEntry + " not available in String Map";
							EnumerationListItem itemList = new EnumerationListItem(errString, listEntry, localize);
							returnList.Add(itemList);
						}
					}
				}
			}
			return returnList;
		}

		/// <summary>
		/// Returns the mapped enumeration list items
		/// </summary>
		/// <param name="inputList">The UI enum list to use</param>
		/// <param name="stringMap">The map containing the mapping strings</param>
		/// <returns></returns>
		protected ArrayList GetMappedEnumerationList(Array inputList,
			System.Collections.Specialized.NameValueCollection stringMap,
			bool localize)
		{
			// Null or empty input returns null. Elements are converted with ToString, so an enum
			// array works: UiContrast.normal looks up the key "normal". Renaming an enum member
			// therefore changes its lookup key.
			ArrayList returnList = null;
			if (inputList != null)
			{
				if (inputList.Length > 0)
				{
					returnList = new ArrayList();
					foreach (object listEntry in inputList)
					{
						String listString = listEntry.ToString();
						if (stringMap[listString] != null)
						{
							EnumerationListItem itemList = new EnumerationListItem(stringMap[listString], listString, localize);
							returnList.Add(itemList);
						}
						else
						{
							//we didn't find a mapped string in the stringMap collection;
							//create a dummy text string.
							string errString = "Entry " + listString + " not available in String Map";
							EnumerationListItem itemList = new EnumerationListItem(errString, listString, localize);
							returnList.Add(itemList);
						}
					}
				}
			}
			return returnList;
		}

		/// <summary>
		/// Returns the raw enumeration list items
		/// </summary>
		/// <param name="inputList">The UI enum list to use</param>
		/// <returns>
		/// An ArrayList of EnumerationListItem items
		/// </returns>
		protected static ArrayList GetRawEnumerationList(Array inputList)
		{
			// The display and data strings are both the element's ToString, and localize is always
			// false.
			ArrayList returnList = null;
			if (inputList != null)
			{
				if (inputList.Length > 0)
				{
					returnList = new ArrayList();
					foreach (object listEntry in inputList)
					{
						string listString = listEntry.ToString();
						EnumerationListItem itemList = new EnumerationListItem(listString, listString, false);
						returnList.Add(itemList);
					}
				}
			}
			return returnList;
		}

		/// <summary>
		/// Increases the capacity of the array by one
		/// </summary>
		/// <param name="arrayToGrow">the array that needs to be increased</param>
		/// <param name="arrayType">the Type parameter of the array</param>
		protected void GrowArrayByOne(ref Array arrayToGrow, System.Type arrayType)
		{
			// A null array becomes length 1. Otherwise a new array one longer receives the old
			// entries: length 3 becomes 4, with index 3 at its default. Only the ref argument is
			// replaced, so other references still see the old array.
			Array arrayToCopy = null;
			if (arrayToGrow == null)
			{
				arrayToGrow = Array.CreateInstance(arrayType, 1);
			}
			else
			{
				//if the original array is not empty, we have to copy its entries before
				//we return the increased array
				arrayToCopy = (Array)arrayToGrow.Clone();
				arrayToGrow = Array.CreateInstance(arrayType, arrayToGrow.Length + 1);
				Array.Copy(arrayToCopy, arrayToGrow, arrayToCopy.Length);
			}
		}

		/// <summary>
		/// Helper method for ui map classes that use an array for storing the data and only implement the Get method.  
		/// This method allows setting the data using a known index.
		/// </summary>
		/// <param name="arrayToAdd">the array to add the item to</param>
		/// <param name="itemToAdd">the item to be added to the array</param>
		protected void AddEntryToEndOfArray(ref Array arrayToAdd, Object itemToAdd)
		{
			// Writes the last slot, so call GrowArrayByOne first. On an empty array the index is
			// -1 and SetValue throws.
			arrayToAdd.SetValue(itemToAdd, arrayToAdd.Length-1);
		}

	}

	/// <summary>
	/// The UiElementMapper class for Email Alerts elements.
	/// </summary>
	public abstract class EMailAlertsPageHelperElementMapper : UiElementMapper, EMailAlertsPageElementMapper
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlObjManager">xmlObjManager parameter</param>
		protected EMailAlertsPageHelperElementMapper(XmlObjectManager xmlObjManager)
			: base(xmlObjManager)
		{
		} // Method EMailAlertsPageHelperElementMapper

		#region EMailAlertsPageElementMapper Members

		/// <summary>
		/// Email Alerts Enabled
		/// </summary>
		public bool EmailAlertsEnabled
		{
			get
			{
				// Always false, and the setter discards the value. The property is not virtual, so
				// a subclass can change it only by re-implementing the interface.
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// SMTP Server
		/// </summary>
		public string SMTPServer
		{
			get
			{
				// Always null, and the setter discards the value. The same non-virtual rule
				// applies as for EmailAlertsEnabled.
				return null;
			}
			set
			{
			}
		}

		public abstract ArrayList EmailAddressList
		{
			get;
		}

		public abstract int EmailAddressStringLength
		{
			get;
		}

		public abstract void SetEmailAddress(string emailAddr, UiElementMapper.UiEmailAddressIds addressPosition);

		public abstract ArrayList SupportedEmailAlertList
		{
			get;
		}

		public abstract ArrayList GetEnabledEmailAlertsList(UiElementMapper.UiEmailAddressIds emailAddressId);

		public abstract void SetEnabledEmailAlertsList(UiElementMapper.UiEmailAddressIds emailAddressId, ArrayList enabledEmailAlerts);

		public abstract void WriteSettings(XmlObjectManager.SetType setMethod);


		#endregion

	} // Class EMailAlertsPageHelperElementMapper

	/// <summary>
	/// The UiElementMapper class for Color Usage Log elements.
	/// </summary>
	public abstract class ColorUsageLogPageElementHelperMapper : UiElementMapper, ColorUsageLogElementMapper
	{
		/// <summary>
		/// Product Name
		/// </summary>
		/// <returns>The name of the product</returns>
		public abstract string ProductName
		{
			get;
		}

		/// <summary>
		/// Product Serial Number
		/// </summary>
		/// <returns>The serial number of the product</returns>
		public abstract string ProductSerialNumber
		{
			get;
		}

		/// <summary>
		/// Job Log
		/// </summary>
		/// <returns>Array with Job Log/Usage Data</returns>
		public abstract ColorUsageJobLogEntry[] ColorUsageJobLogList
		{
			get;
		}

		/// <summary>
		/// Total number of entries in the Job List
		/// </summary>
		/// <returns>Total number of entries in the Job List</returns>
		public abstract int LogTotalEntries
		{
			get;
		}

		/// <summary>
		/// Total Mono Sides Printed
		/// </summary>
		/// <returns>Total Mono Sides Printed</returns>
		public abstract int LogTotalMonoSides
		{
			get;
		}

		/// <summary>
		/// Total Color Pages Printed
		/// </summary>
		/// <returns>Total Color Sides Printed</returns>
		public abstract int LogTotalColorSides
		{
			get;
		}

		/// <summary>
		/// Total Mono+Color Pages Printed
		/// </summary>
		/// <returns>Total Mono+Color Sides Printed</returns>
		public abstract int LogTotalSides
		{
			get;
		}

		/// <summary>
		/// CLears the Color Usage Job Log
		/// </summary>
		public abstract void ClearColorUsageJobLog();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlObjManager">xmlObjManager parameter</param>
		protected ColorUsageLogPageElementHelperMapper(XmlObjectManager xmlObjManager)
			: base(xmlObjManager)
		{
		} // Method ColorUsageLogPageElementHelperMapper

	} // Class ColorUsageLogPageElementHelperMapper

	/// <summary>
	/// An entry of the Color Usage Job Log
	/// </summary>
	public abstract class ColorUsageJobLogEntry
	{
		public abstract string JobDateTime { get; }
		public abstract string JobUserId   { get; }
		public abstract string JobName     { get; }
		public abstract string JobApplicationId { get; }
		public abstract int    JobMonoSides { get; }
		public abstract int    JobColorSides { get; }
		public abstract int    JobTotalSides { get; }
	}

	/// <summary>
	/// An item of an enumeration list
	/// </summary>
	public class EnumerationListItem
	{
		private string _displayString;
		private string _itemString;
		private string _itemData;
		private bool _localize;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="itemString">string displayed in the UI</param>
		/// <param name="itemData">string used to represent the value, could be the same string as the itemString</param>
		/// <param name="localize">boolean to specify if you need to add the string to the
		/// localization string collection</param>
		/// <remarks>Use this constructor when you want to pass the item data and display the item string
		/// by defining this object's get function</remarks>
		public EnumerationListItem(string itemString, string itemData, bool localize)
		{
			//make sure that both parameters are non-null
			if ((itemString != null) && (itemData != null))
			{
			_itemString = itemString;
			_itemData = itemData;
			_localize = localize;
			}
			else
			{
				// Both strings are required. A null in either throws a plain System.Exception, not
				// ArgumentNullException.
				throw new Exception("EnumerationListItem: Null parameter passed into constuctor:  stringIndex = " + itemString + ", data = " + itemData);
			}
		}

		/// <summary>
		/// String displayed to user
		/// </summary>
		public string DisplayString
		{
			set
			{
				this._displayString = value;
			}
		}
		/// <summary>
		/// String constant
		/// </summary>
		public string itemString
		{
			get
			{
				return this._itemString;
			}
		}

		/// <summary>
		/// Data value
		/// </summary>
		public string itemData
		{
			get
			{
				return this._itemData;
			}
		}

		/// <summary>
		/// Localize object
		/// </summary>
		public bool localize
		{
			get
			{
				return this._localize;
			}
		}

		public override string ToString()
		{
			// Returns null until DisplayString is assigned. The constructor's itemString is not
			// used here, so anything that shows items through ToString shows blank text until
			// then.
			return this._displayString;
		}
	}
}
