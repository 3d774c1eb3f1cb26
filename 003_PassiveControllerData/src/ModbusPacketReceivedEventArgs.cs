using System;

namespace PassiveControllerData;

/// <summary>
/// Carries one decoded packet to handlers of a packet-received event.
/// </summary>
public class ModbusPacketReceivedEventArgs : EventArgs
{
    // Define a property to store the packet data
    public ModbusPacket ModbusPacket { get; set; }
}
