/*
 * Names the MessagingCenter message strings used across the app. RepoService sends
 * SyncDataServiceMessageBackGroundSync with SyncDataServiceMessage as the sender, so subscribers
 * must match both strings exactly.
 */
using System;

namespace Torretec.Common.MessagingCenterMessages
{
    public class MessagingCenterMessages
    {
        public static String SyncDataServiceMessage => "SyncDataServiceMessage";

        public static String SyncDataServiceMessageBackGroundSync => "SyncDataServiceMessageBackGroundSync";

        public static String SyncDataServiceMessageBackGroundSyncOffline => "SyncDataServiceMessageBackGroundSyncOffline";

        public static String SyncDataServiceMessageCancelled => "SyncDataServiceMessageCancelled";

        public static String LocationUpdatedFromService => "LocationUpdatedFromService";
        public static String TorretecSettingsPageUpdated => "TorretecSettingsPageUpdated";
    }
}
