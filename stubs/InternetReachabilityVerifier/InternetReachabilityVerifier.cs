// Stand-in for the Internet Reachability Verifier plug-in: after Start, the status goes from
// PendingVerification to NetVerified or Offline, read from this machine's network interfaces.
using System.Collections;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;

namespace Assets.InternetReachabilityVerifier
{
    public class InternetReachabilityVerifier : MonoBehaviour
    {
        public enum Status { Offline, PendingVerification, NetVerified, Mismatch, Error }

        public delegate void StatusChangedDelegate(Status newStatus);

        public StatusChangedDelegate statusChangedDelegate;

        Status current = Status.Offline;

        public Status status
        {
            get { return current; }
            set
            {
                if (value == current) return;
                current = value;
                if (statusChangedDelegate != null) statusChangedDelegate(value);
            }
        }

        IEnumerator Start()
        {
            status = Status.PendingVerification;
            yield return null;
            // Unlike the plug-in, this stub requests no address: any interface that is up and not
            // loopback counts as verified, and it never reports Mismatch or Error.
            bool online = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            status = online ? Status.NetVerified : Status.Offline;
        }
    }
}
