/*
 * Converts enum values between the WinRTCSDK managed types and the SDK's own enums, in both
 * directions. Overloads named NemoFramework2SDK go from framework to SDK, and SDK2NemoFramework
 * goes the other way; the compiler picks the overload from the argument's enum type. Each method
 * is a stateless switch that never throws: any value it does not list falls through to a fixed
 * default. Some mappings send several inputs to one output, so a value converted one way and back
 * can come back different.
 */
namespace NemoSDK
{
	internal class EnumConverter
	{
		public static SDKContentState NemoFramework2SDK(WinRTCSDK.DualStreamStateManaged state)
		{
			// Starting at Idle makes Idle the result for any state the switch does not list,
			// because no case reassigns ret in that case.
			SDKContentState ret = SDKContentState.Idle;

			switch (state)
			{
				case WinRTCSDK.DualStreamStateManaged.DualStreamStateIdle:
					ret = SDKContentState.Idle;
					break;
				case WinRTCSDK.DualStreamStateManaged.DualStreamStateSending:
					ret = SDKContentState.Sending;
					break;
				case WinRTCSDK.DualStreamStateManaged.DualStreamStateReceiving:
					ret = SDKContentState.Receiving;
					break;
				case WinRTCSDK.DualStreamStateManaged.DualStreamStateError:
					ret = SDKContentState.Error;
					break;
			}

			return ret;
		}

		/// <summary>
		/// The mapping is not name-for-name, and several inputs collapse: AudioOnly and SipAudio
		/// both give AudioOnly, and Unknown or any unlisted value gives Idle. There is no reverse
		/// converter, so the original framework state cannot be recovered from the SDK value.
		/// </summary>
		public static SDKVideoState NemoFramework2SDK(WinRTCSDK.LayoutVideoStateManaged type)
		{
			switch (type)
			{
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateActiveFEC:
					return SDKVideoState.Observing;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateActiveMute:
					return SDKVideoState.VideoMute;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateActiveNoFrame:
					return SDKVideoState.Requesting;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateNoBandwidth:
					return SDKVideoState.NoBandwidth;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateNoDecoder:
					return SDKVideoState.NoDecoder;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateActiveRecv:
					return SDKVideoState.Received;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStatePhone:
					return SDKVideoState.Telephone;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateAudioOnly:
					return SDKVideoState.AudioOnly;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateSipAudio:
					return SDKVideoState.AudioOnly;
				case WinRTCSDK.LayoutVideoStateManaged.LayoutVideoStateUnknown:
					return SDKVideoState.Idle;
				default:
					return SDKVideoState.Idle;
			};
		}

		/// <summary>
		/// Unlisted device types become the microphone here, while the reverse overload below turns
		/// unlisted types into the speaker. A value outside both lists therefore does not come back
		/// as the same device after a round trip.
		/// </summary>
		public static WinRTCSDK.MediaDevTypeManaged SDK2NemoFramework(SDKMediaDevType type)
		{
			switch (type)
			{
				case SDKMediaDevType.Camera:
					return WinRTCSDK.MediaDevTypeManaged.MediaDevTypeCamera;
				case SDKMediaDevType.Microphone:
					return WinRTCSDK.MediaDevTypeManaged.MediaDevTypeMic;
				case SDKMediaDevType.Speaker:
					return WinRTCSDK.MediaDevTypeManaged.MediaDevTypeSpeaker;
				default:
					return WinRTCSDK.MediaDevTypeManaged.MediaDevTypeMic;
			}
		}

		/// <summary>
		/// Camera, Mic and Speaker round-trip exactly with the overload above; only the defaults
		/// differ between the two directions.
		/// </summary>
		public static SDKMediaDevType NemoFramework2SDK(WinRTCSDK.MediaDevTypeManaged type)
		{
			switch (type)
			{
				case WinRTCSDK.MediaDevTypeManaged.MediaDevTypeCamera:
					return SDKMediaDevType.Camera;
				case WinRTCSDK.MediaDevTypeManaged.MediaDevTypeMic:
					return SDKMediaDevType.Microphone;
				case WinRTCSDK.MediaDevTypeManaged.MediaDevTypeSpeaker:
					return SDKMediaDevType.Speaker;
				default:
					return SDKMediaDevType.Speaker;
			}
		}

		/// <summary>
		/// Any event other than Removed or Lost is reported as Added, so an unrecognised event
		/// looks like a device arriving.
		/// </summary>
		public static SDKDeviceEvent NemoFramework2SDK(WinRTCSDK.MediaDevEventManaged evt)
		{
			switch (evt)
			{
				case WinRTCSDK.MediaDevEventManaged.MediaDevEventAdded:
					return SDKDeviceEvent.Added;
				case WinRTCSDK.MediaDevEventManaged.MediaDevEventRemoved:
					return SDKDeviceEvent.Removed;
				case WinRTCSDK.MediaDevEventManaged.MediaDevEventLost:
					return SDKDeviceEvent.Lost;
				default:
					return SDKDeviceEvent.Added;
			}
		}

		/// <summary>
		/// None and any unlisted ordinal both give UnknownCamera. The reverse overload maps
		/// UnknownCamera back to None, so First, Second and None round-trip exactly.
		/// </summary>
		public static WinRTCSDK.VideoCaptureOrdinalManaged SDK2NemoFramework(SDKCameraOrdinal ordinal)
		{
			switch (ordinal)
			{
				case SDKCameraOrdinal.First:
					return WinRTCSDK.VideoCaptureOrdinalManaged.FirstCamera;
				case SDKCameraOrdinal.None:
					return WinRTCSDK.VideoCaptureOrdinalManaged.UnknownCamera;
				case SDKCameraOrdinal.Second:
					return WinRTCSDK.VideoCaptureOrdinalManaged.SecondCamera;
				default:
					return WinRTCSDK.VideoCaptureOrdinalManaged.UnknownCamera;
			}
		}

		public static SDKCameraOrdinal NemoFramework2SDK(WinRTCSDK.VideoCaptureOrdinalManaged ordinal)
		{
			switch (ordinal)
			{
				case WinRTCSDK.VideoCaptureOrdinalManaged.FirstCamera:
					return SDKCameraOrdinal.First;
				case WinRTCSDK.VideoCaptureOrdinalManaged.UnknownCamera:
					return SDKCameraOrdinal.None;
				case WinRTCSDK.VideoCaptureOrdinalManaged.SecondCamera:
					return SDKCameraOrdinal.Second;
				default:
					return SDKCameraOrdinal.None;
			}
		}

		/// <summary>
		/// Each listed reason maps to one SDK reason, and anything unlisted is reported as
		/// MuteByUser, the same as a manual mute.
		/// </summary>
		public static SDKMuteReason NemoFramework2SDK(WinRTCSDK.MuteReasonManaged val)
		{
			switch (val)
			{
				case WinRTCSDK.MuteReasonManaged.MuteByNMSBWLimit:
					return SDKMuteReason.MuteByBWLimit;
				case WinRTCSDK.MuteReasonManaged.MuteByNMSConfMgmt:
					return SDKMuteReason.MuteByConfMgmt;
				case WinRTCSDK.MuteReasonManaged.MuteByNMSNoInput:
					return SDKMuteReason.MuteByNoInput;
				case WinRTCSDK.MuteReasonManaged.MuteByNMSUserManual:
					return SDKMuteReason.MuteByUser;
				default:
					return SDKMuteReason.MuteByUser;
			}
		}

		/// <summary>
		/// Normal becomes Standard, which is also the default for unlisted values. Unknown is
		/// passed through as Unknown and is not replaced by Standard.
		/// </summary>
		public static WinRTCSDK.LayoutPriorityManaged SDK2NemoFramework(SDKLayoutPriority sdkval)
		{
			switch (sdkval)
			{
				case SDKLayoutPriority.LayoutPriorityHigh:
					return WinRTCSDK.LayoutPriorityManaged.LayoutPriorityHigh;
				case SDKLayoutPriority.LayoutPriorityLow:
					return WinRTCSDK.LayoutPriorityManaged.LayoutPriorityLow;
				case SDKLayoutPriority.LayoutPriorityNormal:
					return WinRTCSDK.LayoutPriorityManaged.LayoutPriorityStandard;
				case SDKLayoutPriority.LayoutPriorityUnknown:
					return WinRTCSDK.LayoutPriorityManaged.LayoutPriorityUnknown;
				default:
					return WinRTCSDK.LayoutPriorityManaged.LayoutPriorityStandard;
			}
		}

		/// <summary>
		/// The listed qualities map name for name. Unlisted values default to Normal, not Unknown,
		/// so only an explicit Unknown reaches the framework as Unknown.
		/// </summary>
		public static WinRTCSDK.VideoQualityManaged SDK2NemoFramework(SDKVideoQuality sdkval)
		{
			switch (sdkval)
			{
				case SDKVideoQuality.VideoQualityBase:
					return WinRTCSDK.VideoQualityManaged.VideoQualityBase;
				case SDKVideoQuality.VideoQualityHigh:
					return WinRTCSDK.VideoQualityManaged.VideoQualityHigh;
				case SDKVideoQuality.VideoQualityNormal:
					return WinRTCSDK.VideoQualityManaged.VideoQualityNormal;
				case SDKVideoQuality.VideoQualityUnknown:
					return WinRTCSDK.VideoQualityManaged.VideoQualityUnknown;
				default:
					return WinRTCSDK.VideoQualityManaged.VideoQualityNormal;
			}
		}
	}
}
