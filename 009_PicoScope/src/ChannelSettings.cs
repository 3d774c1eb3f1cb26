/*
 * Per-channel scope setup combining an enable flag, channel, coupling, range and analog offset;
 * being a struct, assignment copies it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace PicoScope
{
    [ExcludeFromCodeCoverage]
    public struct ChannelSettings
    {
         public bool enabled;
         public PicoScope4000Library.Imports.Channel name;
         public PicoScope4000Library.Imports.Coupling coupling;
         public PicoScope4000Library.Imports.Range range;
         public float analogOffset;
    }
}
