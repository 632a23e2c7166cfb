// Runs the stand-in for Photon's cloud (Relay) on the address PHOTON_RELAY names (default 127.0.0.1:5055)
// until it is stopped.
using System;
using System.Net;
using System.Threading;

string address = Environment.GetEnvironmentVariable("PHOTON_RELAY") ?? "127.0.0.1:5055";
Relay relay = new Relay(IPEndPoint.Parse(address));
relay.Start();
Console.WriteLine("Photon relay listening on " + address);
Thread.Sleep(Timeout.Infinite);
