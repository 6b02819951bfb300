// The packet structs name their codes as NPacketCode.NBalttle.NRoom etc. from files that import
// only Share.Standard; this makes that name reach the Share.Standard.NPacketCode namespace.
global using NPacketCode = Share.Standard.NPacketCode;
