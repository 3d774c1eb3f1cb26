/*
 * Describes one addressable parameter: its address, name and current value, an optional requested
 * and default value, access and range settings, chain fields and read/write status values. Every
 * property getter and setter locks the same per-instance object, so a single read or write is
 * atomic across threads. Reading two properties, for example Min then Max, takes the lock twice,
 * and another thread may change state between them. Both constructors start with no pending
 * request, a zero cycle count and status values of 0. Both also start a one-element chain headed
 * at the parameter's own address.
 */
using System;

namespace ParameterManager
{
    [Serializable]
    public class Parameter
    {
        /// <summary>
        /// Private per-instance lock shared by every property accessor. It isn't exposed, so
        /// callers cannot hold it across several property accesses.
        /// </summary>
        private readonly object paramLock = new object();
        private Int32 _Address;
        private String _BaseName;
        private Int32 _Value;
        /// <summary>
        /// Nullable so that having no requested value can be told apart from a request of 0.
        /// </summary>
        private Int32? _Requested;
        private String _Description;
        private Int32 _AccessLevel;
        private Int32 _CycleCount;
        private Boolean _IsWritable;
        /// <summary>
        /// Status fields are Int32 rather than Boolean, and both constructors set them to 0.
        /// </summary>
        private Int32 _IsLastReadSuccessful;
        private Int32 _IsWriteSuccessful;
        private Boolean _IsPinned;
        /// <summary>
        /// Nullable like Requested, so null means no default was set. It stays null after either
        /// constructor.
        /// </summary>
        private Int32? _Default;
        /// <summary>
        /// ChainHead and ChainLength start as the parameter's own address and a length of 1.
        /// </summary>
        private Int32 _ChainHead;
        private Int32 _ChainLength;
        private Boolean _IsSigned;
        private Int32 _Min;
        private Int32 _Max;
        public Parameter()
        {
            this.Address = 0;
            this.BaseName = String.Empty;
            this.Value = 0;
            this.Requested = null;
            this.Description = String.Empty;
            this.CycleCount = 0;
            this.IsWritable = false;
            this.IsLastReadSuccessful = 0;
            this.IsWriteSuccessful = 0;
            this.IsPinned = false;
            this.Default = null;
            // Must follow the Address assignment, because it copies whatever Address holds at that
            // moment, here 0.
            this.ChainHead = this.Address;
            this.ChainLength = 1;
        }
        /// <summary>
        /// AccessLevel, IsSigned, Min and Max are not assigned here and keep their defaults of 0 or
        /// false, so the range starts as 0 to 0 until set.
        /// </summary>
        public Parameter(int address, string baseName, string description, bool isWritable)
        {
            this.Address = address;
            this.BaseName = baseName;
            this.Value = 0;
            this.Requested = null;
            this.Description = description;
            this.CycleCount = 0;
            this.IsWritable = isWritable;
            this.IsLastReadSuccessful = 0;
            this.IsWriteSuccessful = 0;
            this.IsPinned = false;
            // Copies the address just assigned, so Parameter(12, …) starts with ChainHead 12 and
            // ChainLength 1.
            this.ChainHead = this.Address;
            this.ChainLength = 1;
        }
        public Int32 Address
        {
            get
            {
                lock (paramLock)
                {
                    return _Address;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _Address = value;
                }
            }
        }
        public String BaseName
        {
            get
            {
                lock (paramLock)
                {
                    return _BaseName;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _BaseName = value;
                }
            }
        }
        /// <summary>
        /// Each accessor locks only around a single field read or write. A read-modify-write such
        /// as p.Value = p.Value + 1 takes the lock twice and is not atomic as a whole.
        /// </summary>
        public Int32 Value
        {
            get
            {
                lock (paramLock)
                {
                    return _Value;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _Value = value;
                }
            }
        }

        /// <summary>
        /// Returns null when no request is stored, so callers must check HasValue before using the
        /// value.
        /// </summary>
        public Int32? Requested
        {
            get
            {
                lock (paramLock)
                {
                    return _Requested;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _Requested = value;
                }
            }
        }

        public String Description
        {
            get
            {
                lock (paramLock)
                {
                    return _Description;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _Description = value;
                }
            }
        }

        public Int32 AccessLevel
        {
            get
            {
                lock (paramLock)
                {
                    return _AccessLevel;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _AccessLevel = value;
                }
            }
        }

        public Int32 CycleCount
        {
            get
            {
                lock (paramLock)
                {
                    return _CycleCount;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _CycleCount = value;
                }
            }
        }

        public Boolean IsWritable
        {
            get
            {
                lock (paramLock)
                {
                    return _IsWritable;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _IsWritable = value;
                }
            }
        }

        /// <summary>
        /// Holds whatever integer the caller stores; nothing here restricts it to 0 or 1.
        /// </summary>
        public Int32 IsLastReadSuccessful
        {
            get
            {
                lock (paramLock)
                {
                    return _IsLastReadSuccessful;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _IsLastReadSuccessful = value;
                }
            }
        }

        public Int32 IsWriteSuccessful
        {
            get
            {
                lock (paramLock)
                {
                    return _IsWriteSuccessful;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _IsWriteSuccessful = value;
                }
            }
        }

        public Boolean IsPinned
        {
            get
            {
                lock (paramLock)
                {
                    return this._IsPinned;
                }
            }
            set
            {
                lock (paramLock)
                {
                    this._IsPinned = value;
                }
            }
        }

        public Int32? Default
        {
            get
            {
                lock (paramLock)
                {
                    return this._Default;
                }
            }
            set
            {
                lock (paramLock)
                {
                    this._Default = value;
                }
            }
        }

        /// <summary>
        /// Changing ChainHead does not update Address or ChainLength. The three stay consistent
        /// only if whoever sets them keeps them so.
        /// </summary>
        public int ChainHead
        {
            get
            {
                lock (paramLock)
                {
                    return _ChainHead;
                }
            }
            set
            {
                lock (paramLock)
                {
                    this._ChainHead = value;
                }
            }
        }

        public int ChainLength
        {
            get
            {
                lock (paramLock)
                {
                    return _ChainLength;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _ChainLength = value;
                }
            }
        }
        public bool IsSigned
        {
            get
            {
                lock (paramLock)
                {
                    return _IsSigned;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _IsSigned = value;
                }
            }
        }

        /// <summary>
        /// Min and Max are stored independently. Nothing here checks that Min is not greater than
        /// Max, or that Value lies between them.
        /// </summary>
        public int Min {
            get        {
                lock (paramLock)
                {
                    return _Min;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _Min = value;
                }
            }
        }

        public int Max
        {
            get
            {
                lock (paramLock)
                {
                    return _Max;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _Max = value;
                }
            }
        }

        /// <summary>
        /// Returns false for every request and neither reads nor changes any field, including
        /// Requested.
        /// </summary>
        public Boolean ValidateAndRequest(int request)
        {
            return (false);
        }
    }
}
