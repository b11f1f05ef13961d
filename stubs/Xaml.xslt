<!-- Stand-in for the XAML compiler: each x:Name is a field, made, registered and wired. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2009/xaml">
  <xsl:output method="text" />
  <xsl:template match="/*">
namespace <xsl:value-of select="substring-before(@x:Class, '.')" />
{
    public partial class <xsl:value-of select="substring-after(@x:Class, '.')" /> : Xamarin.Forms.<xsl:value-of select="local-name()" />
    {
<xsl:for-each select="//*[@x:Name]">        private Xamarin.Forms.<xsl:value-of select="concat(local-name(), ' ', @x:Name)" />;
</xsl:for-each>
        private void InitializeComponent()
        {
<xsl:for-each select="//*[@x:Name]">
            <xsl:value-of select="concat('            ', @x:Name, ' = new Xamarin.Forms.', local-name())" />();
            RegisterName("<xsl:value-of select="@x:Name" />", <xsl:value-of select="@x:Name" />);
<xsl:for-each select="@Navigating|@Navigated">
                <xsl:value-of select="concat('            ', ../@x:Name, '.', local-name(), ' += ', .)" />;
</xsl:for-each>
</xsl:for-each>        }
    }
}
</xsl:template>
</xsl:stylesheet>
