using Xunit;

// Config tables: XMLManager hands a table's XML text to its reader, which fills its rows.
public class TableTests
{
    [Fact]
    public void StrongerTableRowsLoadFromRecords()
    {
        XMLManager.SaveSingleXML("t_base_bestrong",
            "<RECORDS><RECORD><id>7</id><type>2</type><title>T</title><content>C</content><needlevel>5</needlevel>" +
            "<change_type>1</change_type><click_path>p</click_path><icon>i</icon></RECORD></RECORDS>");

        T_base_bestrong_Template row = XMLManager.GetBaseStronger(7);

        Assert.Equal(2, row.type);
        Assert.Equal("T", row.title);
        Assert.Equal(5, row.needLv);
    }
}
