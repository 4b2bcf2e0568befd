using Xunit;

public class BuildTests
{
    [Fact]
    public void WeaponCategoriesAreDeclared()
    {
        Assert.Equal(2, (int)EM_WEAPONCATEGORY.max);
    }
}
