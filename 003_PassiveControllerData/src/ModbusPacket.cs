/*
 * Holds one Modbus exchange: slave id, function code, address, length, an optional single write
 * value, data words, a validity flag and an exception code. The constructors fill these fields for
 * a request or a decoded reply, while the parameterless one builds an invalid placeholder with
 * UNKNOWN codes. Setters are private, so fields stay fixed after construction.
 */
using System.Collections.Generic;

namespace PassiveControllerData
{
	public class ModbusPacket
	{
		public int slaveID { get; private set; }
		public FunctionCodes functionCode { get; private set; }
		public int dataAddress { get; private set; }
		public int dataLength { get; private set; }
		public int writeValue { get; private set; }
		public List<int> data { get; private set; }
		public bool isValid { get; private set; }
		public ExceptionResponses exception { get; private set; }
		/// <summary>
		/// How the exchange went; a packet built from a request or a decoded reply is STATUS_VALID.
		/// </summary>
		public PacketStatus Status { get; private set; }

		/// <summary>
		/// Joins the fields with no separators, for example "ID: 1FC: ...". Data is counted by list
		/// entries.
		/// </summary>
		public override string ToString()
		{
			string ret = "";

			ret += "ID: " + slaveID;
			ret += "FC: " + functionCode;
			ret += "Addr: " + dataAddress;

			if (data != null)
				ret += "data: " + data.Count + " bytes";
			else
				ret += "data: null";

			return ret;
		}

		public ModbusPacket(int slaveID, FunctionCodes functionCode, int address, int length)
		{
			this.slaveID = slaveID;
			this.functionCode = functionCode;
			this.dataAddress = address;
			this.dataLength = length;
			this.writeValue = 0;
			this.data = new List<int>();
			this.isValid = true;
			this.exception = ExceptionResponses.NO_ERROR;
		}

		/// <summary>
		/// Takes the write value before the length. Overloads are told apart only by argument
		/// count: four for a read, five for a write.
		/// </summary>
		public ModbusPacket(int slaveID, FunctionCodes functionCode, int address, int writeDataValue, int length)
		{
			this.slaveID = slaveID;
			this.functionCode = functionCode;
			this.dataAddress = address;
			this.dataLength = length;
			this.writeValue = writeDataValue;
			this.data = new List<int>();
			this.isValid = true;
			this.exception = ExceptionResponses.NO_ERROR;
		}

		public ModbusPacket(int slaveID, FunctionCodes functionCode, int address, int length, List<int> data, ExceptionResponses exception, bool isValid)
		{
			this.slaveID = slaveID;
			this.functionCode = functionCode;
			this.dataAddress = address;
			this.dataLength = length;
			// The caller's list is kept by reference and may be null, which ToString handles.
			this.data = data;
			this.exception = exception;
			this.isValid = isValid;
			this.writeValue = 0;
		}

		/// <summary>
		/// A failed exchange that carries only its status.
		/// </summary>
		public ModbusPacket(PacketStatus status) : this()
		{
			// Chains through the parameterless constructor first, so a status-only packet still
			// reports isValid false.
			this.Status = status;
		}

		public ModbusPacket()
		{
			this.isValid = false;
			this.slaveID = 0;
			this.functionCode = FunctionCodes.UNKNOWN;
			this.dataAddress = 0;
			this.dataLength = 0;
			this.data = new List<int>();
			this.exception = ExceptionResponses.UNKNOWN;
			this.writeValue = 0;
		}
	}
}
