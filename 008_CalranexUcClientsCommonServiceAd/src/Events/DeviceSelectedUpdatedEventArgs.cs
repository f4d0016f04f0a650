/*
 * Bundles the state that comes with a device selection update: the selected device name, its line
 * states, the default directory number and the do-not-disturb information. All four values are set
 * once by the constructor and only read after that.
 */
using System;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;



namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events

{
    public class DeviceSelectedUpdatedEventArgs : EventArgs
    {
        private string selectedDeviceName;

        private LineState[] lines; 

        private string defaultDirectoryNumber;

        private DoNotDisturbFeatureInformation doNotDisturbFeatureInformation; 

		

		public string SelectedDeviceName

        {

            get { return selectedDeviceName; }

        }

		

		public LineState[] Lines

        {

            get { return lines; }

        }

		

		public string DefaultDirectoryNumber

        {

            get { return defaultDirectoryNumber; }

        }

		

		public DoNotDisturbFeatureInformation DoNotDisturbFeatureInformation

        {

            get { return doNotDisturbFeatureInformation; }

        }

		

        public DeviceSelectedUpdatedEventArgs(string selectedDeviceName, LineState[] lines, string defaultDirectoryNumber, DoNotDisturbFeatureInformation dndInfo)

        {

            this.selectedDeviceName = selectedDeviceName;

            this.lines = lines; 

            this.defaultDirectoryNumber = defaultDirectoryNumber; 

			// The parameter is named dndInfo rather than matching the field, so no this qualifier
			// is needed here, unlike the three assignments above.
			doNotDisturbFeatureInformation = dndInfo;

        }
    }
}
