<?xml version="1.0" encoding="utf-8"?>
<!-- Multi-respirator fit test card: MRFittestCard.xml. The program prints this card through
     FitTestMultiCardDocument and writes no such file, so this sheet lists any card file plainly: each
     single value as a line, each respirator element as a table row. Style sheets 0 and 1 rule 0 take
     the card margins (FrmRpView). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html" encoding="utf-8"/>
<xsl:template match="/*">
<html>
<head>
<title>Multi-Respirator Fit Test Card</title>
<style type="text/css">body { margin-top: 0.25in; margin-bottom: 0.25in; margin-left: 0.25in; margin-right: 0.25in; font-family: Arial, sans-serif; font-size: 8pt; }</style>
<style type="text/css" media="print">body { margin-top: 0.25in; margin-bottom: 0.25in; margin-left: 0.25in; margin-right: 0.25in; }</style>
<style type="text/css">
th { text-align: left; padding-right: 0.1in; }
h1 { font-size: 10pt; }
</style>
</head>
<body>
<h1>Multi-Respirator Fit Test Card</h1>
<table>
<xsl:for-each select="*[not(*)]">
<tr><th><xsl:value-of select="name()"/></th><td><xsl:value-of select="."/></td></tr>
</xsl:for-each>
</table>
<table>
<xsl:for-each select="*[*]">
<tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
</xsl:for-each>
</table>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
