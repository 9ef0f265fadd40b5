/*
 * Builds the list of network connections that the form edits. For each non-loopback interface it
 * records the name, description and id, the first IPv4 address with its mask, the first IPv4
 * gateway and DHCP server, and whether DHCP is on. The list then replaces both the combo box items
 * and mpConnectionInfoArray in the same order, so a combo index picks the matching ConnectionInfo.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;


namespace IpConfigurator
{
  public partial class IpConfigurationForm
  {
    /// <summary>
    /// Fills mpConnectionInfoArray and the connection combo box with this computer's network
    /// connections (loopback left out); the connection that was selected stays selected, else the
    /// first one is. A missing address, mask, gateway or DHCP server reads 0.0.0.0.
    /// </summary>
    private void FillConnectionInfoList()
    {
      // The text is read before the items are cleared because it is matched against the new names
      // to keep the selection.
      string pSelected = mpConnectionComboBox.Text;
      List<ConnectionInfo> pList = new List<ConnectionInfo>();

      foreach( NetworkInterface pInterface in NetworkInterface.GetAllNetworkInterfaces() )
      {
        if( pInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback )
        {
          continue;
        }
        IPInterfaceProperties pProperties = pInterface.GetIPProperties();
        ConnectionInfo pInfo = new ConnectionInfo();

        pInfo.mpGuid = pInterface.Id;
        pInfo.mpDescription = pInterface.Description;
        pInfo.mpConnection = pInterface.Name;
        pInfo.mpAddress = pInfo.mpMask = pInfo.mpGateway = pInfo.mpDhcpServer = IPAddress.Any;
        foreach( UnicastIPAddressInformation pAddress in pProperties.UnicastAddresses )
        {
          if( pAddress.Address.AddressFamily == AddressFamily.InterNetwork )
          {
            pInfo.mpAddress = pAddress.Address;
            pInfo.mpMask = pAddress.IPv4Mask;
            break;
          }
        }
        foreach( GatewayIPAddressInformation pGateway in pProperties.GatewayAddresses )
        {
          if( pGateway.Address.AddressFamily == AddressFamily.InterNetwork )
          {
            pInfo.mpGateway = pGateway.Address;
            break;
          }
        }
        foreach( IPAddress pServer in pProperties.DhcpServerAddresses )
        {
          if( pServer.AddressFamily == AddressFamily.InterNetwork )
          {
            pInfo.mpDhcpServer = pServer;
            break;
          }
        }
        pInfo.mDhcpEnabled = pProperties.GetIPv4Properties().IsDhcpEnabled;
        pList.Add( pInfo );
      }

      // The array is null while the combo is rebuilt, and it is set only once its entries line up
      // with the new items.
      mpConnectionInfoArray = null;
      mpConnectionComboBox.Items.Clear();
      foreach( ConnectionInfo pInfo in pList )
      {
        mpConnectionComboBox.Items.Add( pInfo.mpConnection );
      }
      mpConnectionInfoArray = pList.ToArray();
      int pIndex = mpConnectionComboBox.Items.IndexOf( pSelected );
      // If the saved name is gone, IndexOf gives -1 and the first connection is chosen; with no
      // connections, -1 stays and nothing is selected.
      mpConnectionComboBox.SelectedIndex = ( pIndex < 0 && pList.Count > 0 ) ? 0 : pIndex;
    }
  }
}
