/*
 * Sends one ping to the address and returns the reply.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
namespace VALLEVEX
{
  public  class Nets
    {
      public PingReply Test_Cloud(string Address)
      {           Ping pn = new Ping();
          return pn.Send(Address);
      }
    }
}
