using System;
using System.IO;
using System.Collections;
using System.Reflection;

namespace Calnoza.Utils.IO
{
  public class UnRecognisedClassIDException : Exception
  {
    public UnRecognisedClassIDException(string errorMessage)
      : base(errorMessage)
    {
    }
    public UnRecognisedClassIDException(string errorMessage, Exception innerEx)
      : base(errorMessage, innerEx)
    {
    }
  }

  public class DuplicateClassIDException : Exception
  {
    public DuplicateClassIDException(string errorMessage)
      : base(errorMessage)
    {
    }
    public DuplicateClassIDException(string errorMessage, Exception innerEx)
      : base(errorMessage, innerEx)
    {
    }
  }

  public class StreamFormatErrorException : Exception
  {
    public StreamFormatErrorException(string errorMessage)
      : base(errorMessage)
    {
    }
    public StreamFormatErrorException(string errorMessage, Exception innerEx)
      : base(errorMessage, innerEx)
    {
    }
  }

  public class IBinFilerNotSupportedException : Exception
  {
    public IBinFilerNotSupportedException(string errorMessage)
      : base(errorMessage)
    {
    }
    public IBinFilerNotSupportedException(string errorMessage, Exception innerEx)
      : base(errorMessage, innerEx)
    {
    }
  }

  public class BinaryFiler
  {
    private Stream _stream;
    private BinaryWriter _writer;
    private BinaryReader _reader;
    private int _lastObjID;
    private int _lastClassID;

    private int _versionID;
    private int _formatID;
    private string _referenceID;

    //  This is used to ensure correct alignment when reading the stream
    private const int SIGNATURE = 0XB81;

    // This is stored in the Stream file header.  It is provided
    // to the caller so that he can decide whether a stream is for him
    // or not, or can interpret its version.
    public int VersionID
    {
      get { return _versionID; }
      set { _versionID = value; }
    }

    // This is stored in the Stream file header.  It too is provided
    // to the caller for the same reasons.  The FormaID might be a 
    // string token written to indicate that the file is of a type.
    public int FormatID
    {
      get { return _formatID; }
      set { _formatID = value; }
    }

    // This is stored in the Stream file header.  It is another item
    // that the caller has the freedom to interpret in any way that is
    // appropriate, including leaving as null.  It would commonly be
    // used as a check that we are reading a stream within its correct
    // context, but it could also be used to indicate a data version.
    public string ReferenceID
    {
      get { return _referenceID; }
      set { _referenceID = value; }
    }

    private Hashtable _ObjectRegistry = new Hashtable();
    private Hashtable _ClassRegistry = new Hashtable();

    // This is used to keep track of tates in which an assembly was renamed.
    // In such cases objects can no longer be found by reflection, and also
    // where two or more classes are fusioned into one or more clsses.
    private Hashtable _AssemblyLookup = new Hashtable();
    private Hashtable _ClassLookup = new Hashtable();

    //--------------------------------------------------------------------------
    public BinaryFiler(Stream aStream)
    {
      if (aStream == null)
      {
        throw new ArgumentException("Stream must be defined to create a BinaryFiler.");
      }

      _stream = aStream;
    }

    // Call this method to add mappings from Assembly names that have changed between
    // when the binary file was made, and now.
    public void AddAssemblyEquivalent(string OldName, string NewName)
    {
      _AssemblyLookup.Add(OldName, NewName);
    }

    // Call this method to add mappings from class names that have changed between
    // when the binary file was made, and now.
    public void AddClassEquivalent(string OldName, string NewName)
    {
      _ClassLookup.Add(OldName, NewName);
    }

    // Call this method to re-zero the stream, so it can be reused. Automatically
    // clears the filer caches, since they will be invalid after a 'zero' stream
    public void Clear()
    {
      _stream.Position = 0;
      ClearCaches();
    }

    // Use this method to clear the filer caches. This causes streamed objects
    // to no longer be mutual references (they are if they were read into the
    // filer from the same stream, or are both added to the stream before the
    // caches are cleared).
    // Note that if you clear the caches or Clear the stream and do not write
    // a new header before writing objects to the filer, relationships between
    // exising objects on the stream and new ones will be lost.
    public void ClearCaches()
    {
      _ClassRegistry.Clear();
      _ObjectRegistry.Clear();
      _lastClassID = 0;
      _lastObjID = 0;
    }

    //------------------------------------------------------------------------
    // To write a contained set of streamable objects out as a Stream, do:
    //
    //      BinaryFiler Filer = new BinaryFiler(aStream);
    //      Filer.Serialize(CentralObject);
    //
    //  where Filer contains CentralObject, and it holds references to the
    // contained set of objects to be written to the stream.
    //
    public void Serialize(object anObject)
    {
      // So that we can use BinaryWriter as a string writer.
      _writer = new BinaryWriter(_stream);

      // Start by clearing the class and object registries and their counters
      ClearCaches();

      // Now write a format/version header.
      Write(SIGNATURE);
      Write(_versionID);
      Write(_formatID);
      Write(_referenceID);

      // Write the root object onto the stream. 
      RegisterObject(anObject);

      // Check the writen object is compatible with the BinaryFiler type.
      if (!(anObject is IBinaryFiler))
      {
        throw new IBinFilerNotSupportedException("Streamed object does not support IBinaryFiler");
      }

      // Delegate to the object's IBinaryFiler Save method to get it to write its own content
      ((IBinaryFiler)anObject).Save(this);
    }

    //------------------------------------------------------------------------
    // To read a contained set of streamable objects in from a BinaryFiler, do:
    //
    // BinaryFiler Filer = new BinaryFiler(aStream);
    // object O = Filer.Deserialize();
    // 
    // where Filer contains O, and it holds references to the
    // contained set of objects to be read from the stream.
    public object Deserialize()
    {
      // So that we can use BinaryReader as a string reader.
      _reader = new BinaryReader(_stream);

      // Start by clearing both the references to read objects, and references to objects + IDs
      ClearCaches();

      // Read in all the header.
      if ((int)Read() != SIGNATURE)
      {
        throw new StreamFormatErrorException("Stream signature invalid");
      }

      _versionID = (int)Read();
      _formatID = (int)Read();
      _referenceID = (string)Read();

      // Now ask to read objects...
      return GetObject();
    }

    public void DeserializeHeader()
    {
      // So that we can use BinaryReader as a string reader.
      _reader = new BinaryReader(_stream);

      // Start by clearing both the references to read objects, and references to objects + IDs
      ClearCaches();

      // Read in all the header.
      if ((int)Read() != SIGNATURE)
      {
        throw new StreamFormatErrorException("Stream signature invalid");
      }

      _versionID = (int)Read();
      _formatID = (int)Read();
      _referenceID = (string)Read();
    }

    public object DeserializeObject()
    {
      if (_reader == null)
      {
        throw new StreamFormatErrorException("Stream reader not ready");
      }

      return GetObject();
    }

    public void ReadList(IList aList)
    {
      if (_reader.ReadByte() != 0x17)
      {
        throw new StreamFormatErrorException("Unrecognised property type during read of stream");
      }

      int Count = (int)Read();

      aList.Clear();
      for (int i = 0; i < Count; i++)
      {
        aList.Add(Read());
      }
    }

    public void WriteList(IList aList)
    {
      _writer.Write((Byte)0x17);
      Write(aList.Count);
      foreach (object Item in aList)
      {
        Write(Item);
      }
    }

    public object ReadEnum(Type enumType)
    {
      int Value = (int)Read();
      return Enum.ToObject(enumType, Value);
    }

    public object Read()
    {
      // Read the type of the next property from the stream.
      byte Kind = _reader.ReadByte();

      // Analyse the types...
      switch (Kind)
      {
        case 1: // String
          return _reader.ReadString();
        case 2: // int
          return _reader.ReadInt32();
        case 3: // bool
          return _reader.ReadBoolean();
        case 4: // DateTime
          return new DateTime(_reader.ReadInt64());
        case 5: // decimal
          {
            int[] DecimalInts = new int[4];
            for (int i = 0; i < 4; ++i)
            {
              DecimalInts[i] = _reader.ReadInt32();
            }
            return new decimal(DecimalInts);
          }
        case 6: // byte
          return _reader.ReadByte();
        case 7:  // char
          return _reader.ReadChar();
        case 8: // float
          return _reader.ReadSingle();
        case 9: // double
          return _reader.ReadDouble();
        case 10: // sbyte
          return _reader.ReadSByte();
        case 11: // short
          return _reader.ReadInt16();
        case 12: // long
          return _reader.ReadInt64();
        case 13: // ushort
          return _reader.ReadUInt16();
        case 14: // uint
          return _reader.ReadUInt32();
        case 15: // ulong
          return _reader.ReadUInt64();
        case 16: // TimeSpan
          return new TimeSpan(_reader.ReadInt64());
        case 17: // Guid
          {
            byte[] GuidBuf = _reader.ReadBytes(16);
            return new System.Guid(GuidBuf);
          }
        case 18: //IntPtr
          if (IntPtr.Size == 4)
          {
            return new IntPtr(_reader.ReadInt32());
          }
          else
          {
            return new IntPtr(_reader.ReadInt64());
          }
        case 19: // UIntPtr
          if (UIntPtr.Size == 4)
          {
            return new UIntPtr(_reader.ReadUInt32());
          }
          else
          {
            return new UIntPtr(_reader.ReadUInt64());
          }
        case 20: //Another serializable object
          return GetObject();
        case 21: // null
          return null;
        case 22: // Reference to another written object.
          return _ObjectRegistry[_reader.ReadInt32()];
        case 23: // Enum
          return _reader.ReadInt32();
        default:
          // Encountered an unrecognised value encoded in the binary file
          // that is not appropriate to the simple types...whoops?
          throw new StreamFormatErrorException("Unrecognised property type during read of stream");
      }
    }

    public void Write(object value)
    {
      if (value == null)
      {
        _writer.Write((Byte)21);
      }
      else if (value is string)
      {
        _writer.Write((Byte)1);
        _writer.Write((string)value);
      }
      else if (value is int)
      {
        _writer.Write((Byte)2);
        _writer.Write((int)value);
      }
      else if (value is bool)
      {
        _writer.Write((Byte)3);
        _writer.Write((bool)value);
      }
      else if (value is DateTime)
      {
        _writer.Write((Byte)4);
        DateTime DT = (DateTime)value;
        _writer.Write(DT.Ticks);
      }
      else if (value is decimal)
      {
        _writer.Write((Byte)5);
        int[] DecimalInts = decimal.GetBits((decimal)value);
        for (int i = 0; i < 4; ++i)
        {
          _writer.Write(DecimalInts[i]);
        }
      }
      else if (value is byte)
      {
        _writer.Write((Byte)6);
        _writer.Write((byte)value);
      }
      else if (value is char)
      {
        _writer.Write((Byte)7);
        _writer.Write((char)value);
      }
      else if (value is float)
      {
        _writer.Write((Byte)8);
        _writer.Write((float)value);
      }
      else if (value is double)
      {
        _writer.Write((Byte)9);
        _writer.Write((double)value);
      }
      else if (value is sbyte)
      {
        _writer.Write((Byte)10);
        _writer.Write((sbyte)value);
      }
      else if (value is short)
      {
        _writer.Write((Byte)11);
        _writer.Write((short)value);
      }
      else if (value is long)
      {
        _writer.Write((Byte)12);
        _writer.Write((long)value);
      }
      else if (value is ushort)
      {
        _writer.Write((Byte)13);
        _writer.Write((ushort)value);
      }
      else if (value is uint)
      {
        _writer.Write((Byte)14);
        _writer.Write((uint)value);
      }
      else if (value is ulong)
      {
        _writer.Write((Byte)15);
        _writer.Write((ulong)value);
      }
      else if (value is TimeSpan)
      {
        _writer.Write((Byte)16);
        TimeSpan TS = (TimeSpan)value;
        _writer.Write(TS.Ticks);
      }
      else if (value is Guid)
      {
        _writer.Write((Byte)17);
        byte[] Buf = ((Guid)value).ToByteArray();
        _writer.Write(Buf);
      }
      else if (value is IntPtr)
      {
        _writer.Write((Byte)18);
        IntPtr Ptr = (IntPtr)value;
        if (IntPtr.Size == 4)
        {
          _writer.Write(Ptr.ToInt32());
        }
        else
        {
          _writer.Write(Ptr.ToInt64());
        }
      }
      else if (value is UIntPtr)
      {
        _writer.Write((Byte)19);
        UIntPtr Ptr = (UIntPtr)value;
        if (UIntPtr.Size == 4)
        {
          _writer.Write(Ptr.ToUInt32());
        }
        else
        {
          _writer.Write(Ptr.ToUInt64());
        }
      }
      else if (value.GetType().IsEnum)
      {
        int enumValue = Convert.ToInt32(value);
        _writer.Write((Byte)23);
        _writer.Write(enumValue);
      }
      else if (_ObjectRegistry.Contains(value))
      {
        _writer.Write((Byte)22);
        _writer.Write((int)_ObjectRegistry[value]);
      }
      else // Catch all...this should be an object of some type.
      {
        _writer.Write((Byte)20);
        RegisterObject(value);
        // Check the writen object is compatible with the BinaryFiler type.
        if (!(value is IBinaryFiler))
        {
          throw new IBinFilerNotSupportedException("Streamed object does not support IBinaryFiler");
        }
        // Delegate to the object's IBinaryFiler Save method to get it to write its own content
        ((IBinaryFiler)value).Save(this);
      }
    }

    private object GetObject()
    {
      string classFullname = getClassFullname();

      // so we can get the type from the assembly (past the generic arguments, which hold commas too):
      int CommaPos = classFullname.IndexOf(',', classFullname.LastIndexOf(']') + 1);
      string typeName = classFullname.Substring(0, CommaPos);
      string assemblyName = classFullname.Substring(CommaPos + 1);
      CommaPos = assemblyName.IndexOf(',');
      assemblyName = assemblyName.Substring(0, CommaPos);

      // Now see if the assembly has been renamed
      if (_AssemblyLookup.ContainsKey(assemblyName))
      {
        assemblyName = (string)_AssemblyLookup[assemblyName];
      }

      // We might also look in the lookup for the class.
      // This is because some classes have been Fusioned.

      if (_ClassLookup.ContainsKey(typeName))
      {
        typeName = (string)_ClassLookup[typeName];
      }

      Type objectType = Assembly.Load(assemblyName).GetType(typeName, true);
      if (!typeof(IBinaryFiler).IsAssignableFrom(objectType))
      {
        throw new IBinFilerNotSupportedException("Streamed object does not support IBinaryFiler");
      }

      object o = Activator.CreateInstance(objectType);
      if (!(o is IBinaryFiler))
      {
        throw new IBinFilerNotSupportedException("Streamed object does not support IBinaryFiler");
      }

      // Register the new object
      _lastObjID = _lastObjID + 1;
      _ObjectRegistry[_lastObjID] = o;

      ((IBinaryFiler)o).Load(this);
      return o;
    }

    private void RegisterObject(object anObject)
    {
      int anID;

      string ClassDef = anObject.GetType().FullName + "," + anObject.GetType().Assembly.FullName;
      if (_ClassRegistry.Contains(ClassDef))
      {
        anID = (int)_ClassRegistry[ClassDef];
        Write(string.Empty);
        Write(anID);
      }
      else
      {
        _lastClassID = _lastClassID + 1;
        anID = _lastClassID;
        _ClassRegistry[ClassDef] = anID;
        Write(ClassDef);
        Write(anID);
      }

      if (!_ObjectRegistry.Contains(anObject))
      {
        _lastObjID = _lastObjID + 1;
        _ObjectRegistry[anObject] = _lastObjID;
      }
    }

    private string getClassFullname()
    {
      string classFullname = (string)Read();
      int anID = (int)Read();

      if (classFullname == string.Empty)
      {
        if (_ClassRegistry.Contains(anID))
        {
          classFullname = (string)_ClassRegistry[anID];
        }
        else
        {
          throw new UnRecognisedClassIDException("An unrecognised class has been encountered while reading the stream");
        }
      }
      else
      {
        if (!_ClassRegistry.Contains(anID))
        {
          _ClassRegistry[anID] = classFullname;
        }
        else
        {
          throw new DuplicateClassIDException("A duplicate class registration has been encountered while reading the stream");
        }
      }

      return classFullname;
    }

  }

}
