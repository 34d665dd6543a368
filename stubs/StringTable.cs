// Stand-in for the obfuscator's string table that the code reads through global::e.vt(int) and Strings.vt(int);
// the table itself is not in the tree. It decodes nothing and holds no texts: vt(id) gives a placeholder made from
// the id alone, "vt" and the id as 14 digits (16 characters). For id 23223, which PrefValidator reads as the name
// of a hash algorithm, it gives "SHA1", a name the framework has. The keys, salts and IVs that PrefValidator and
// TrixieEncryptionHelpers take from here are this stand-in's own values, shared with the server stand-in
// (stubs/BMSServer), not the product's.
internal static class e
{
    internal static string vt(int id)
    {
        return id == 23223 ? "SHA1" : "vt" + id.ToString("D14");
    }
}

internal static class Strings
{
    internal static string vt(int id)
    {
        return e.vt(id);
    }
}
