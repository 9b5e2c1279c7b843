<?xml version="1.0" encoding="utf-8"?>
<!-- People Report: PeopleReport.xml (DBreportManager.GeneratePeopleReport). Style sheets 0 and 1 rule 0 take the page margins, style sheet 2 rules 4+ the
     widths of the report's 5 set columns (FrmRpView). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html" encoding="utf-8"/>
<xsl:template match="/">
<html>
<head>
<title>People Report</title>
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
</style>
<script type="text/javascript">function colWidth(c, d) { var s = document.styleSheets[2].rules[c + 4].style; var w = parseFloat(s.width) + d; if (w >= 0.25) s.width = w + "in"; }</script>
</head>
<body>
<h1>People Report</h1>
<p>Date: <xsl:value-of select="*/current_date"/></p>
<table>
<tr>
<th class="c0">Last Name <img src="shrink.gif" onclick="colWidth(0, -0.25)"/><img src="expand.gif" onclick="colWidth(0, 0.25)"/></th>
<th class="c1">First Name <img src="shrink.gif" onclick="colWidth(1, -0.25)"/><img src="expand.gif" onclick="colWidth(1, 0.25)"/></th>
<th class="c2">ID Number <img src="shrink.gif" onclick="colWidth(2, -0.25)"/><img src="expand.gif" onclick="colWidth(2, 0.25)"/></th>
<th class="c3">Company <img src="shrink.gif" onclick="colWidth(3, -0.25)"/><img src="expand.gif" onclick="colWidth(3, 0.25)"/></th>
<th class="c4">Location <img src="shrink.gif" onclick="colWidth(4, -0.25)"/><img src="expand.gif" onclick="colWidth(4, 0.25)"/></th>
</tr>
<xsl:for-each select="*/Person">
<tr>
<td class="c0"><xsl:value-of select="LASTNAME"/></td>
<td class="c1"><xsl:value-of select="FIRSTNAME"/></td>
<td class="c2"><xsl:value-of select="IDNUMBER"/></td>
<td class="c3"><xsl:value-of select="COMPANY"/></td>
<td class="c4"><xsl:value-of select="LOCATION"/></td>
</tr>
</xsl:for-each>
</table>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
