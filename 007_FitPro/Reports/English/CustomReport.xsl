<?xml version="1.0" encoding="utf-8"?>
<!-- Custom reports: <name>.xml (DBreportManager.GenerateCustomReport): title, colNheading and records of
     colN. Style sheets 0 and 1 rule 0 take the page margins, style sheet 2 rules 4-9 the widths of up to
     six columns (FrmRpView). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html" encoding="utf-8"/>
<xsl:template match="/">
<html>
<head>
<title><xsl:value-of select="report/title"/></title>
<style type="text/css">body { margin-top: 1in; margin-bottom: 1in; margin-left: 1in; margin-right: 1in; font-family: Arial, sans-serif; font-size: 10pt; }</style>
<style type="text/css" media="print">body { margin-top: 1in; margin-bottom: 1in; margin-left: 1in; margin-right: 1in; }</style>
<style type="text/css">
table { border-collapse: collapse; table-layout: fixed; }
th { text-align: left; border-bottom: 1px solid black; }
td { vertical-align: top; }
h1 { font-size: 14pt; }
.c0 { width: 1.5in; }
.c1 { width: 1.5in; }
.c2 { width: 1.5in; }
.c3 { width: 1.5in; }
.c4 { width: 1.5in; }
.c5 { width: 1.5in; }
</style>
<script type="text/javascript">function colWidth(c, d) { var s = document.styleSheets[2].rules[c + 4].style; var w = parseFloat(s.width) + d; if (w >= 0.25) s.width = w + "in"; }</script>
</head>
<body>
<h1><xsl:value-of select="report/title"/></h1>
<p>Date: <xsl:value-of select="report/current_date"/></p>
<table>
<tr>
<xsl:for-each select="report/*[substring(name(), string-length(name()) - 6) = 'heading']">
<th class="c{position() - 1}"><xsl:value-of select="."/><xsl:text> </xsl:text><img src="shrink.gif" onclick="colWidth({position() - 1}, -0.25)"/><img src="expand.gif" onclick="colWidth({position() - 1}, 0.25)"/></th>
</xsl:for-each>
</tr>
<xsl:for-each select="report/record">
<tr>
<xsl:for-each select="*">
<td class="c{position() - 1}"><xsl:value-of select="."/></td>
</xsl:for-each>
</tr>
</xsl:for-each>
</table>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
