/*
 * Checks that B64X.Encode changes a value yet Decode restores it, that an empty or null value
 * gives null, and that Decrypt needs the Encrypt key.
 */
using Xunit;

public class B64XTests
{
    [Fact]
    public void EncodedValuesDecodeBackAndEmptyOnesStayNull()
    {
        Assert.Equal("12345", B64X.Decode(B64X.Encode("12345")));
        Assert.NotEqual("12345", B64X.Encode("12345"));
        Assert.Null(B64X.Encode(string.Empty));
        Assert.Null(B64X.Decode(null));
        Assert.Equal("secret", B64X.Decrypt(B64X.Encrypt("secret", "key"), "key"));
        Assert.NotEqual("secret", B64X.Decrypt(B64X.Encrypt("secret", "key"), "other"));
    }
}
