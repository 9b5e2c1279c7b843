<?xml version="1.0" encoding="utf-8"?>
<!-- Respirator Report: RespiratorReport.xml (DBreportManager.GenerateRespiratorReport). Style sheets 0 and 1 rule 0 take the page margins, style sheet 2 rules 4+ the
     widths of the report's 6 set columns (FrmRpView). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html" encoding="utf-8"/>
<xsl:template match="/">
<html>
<head>
<title>Respirator Report</title>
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
<h1>Respirator Report</h1>
<p>Date: <xsl:value-of select="*/current_date"/></p>
<table>
<tr>
<th class="c0">Description <img src="shrink.gif" onclick="colWidth(0, -0.25)"/><img src="expand.gif" onclick="colWidth(0, 0.25)"/></th>
<th class="c1">Manufacturer <img src="shrink.gif" onclick="colWidth(1, -0.25)"/><img src="expand.gif" onclick="colWidth(1, 0.25)"/></th>
<th class="c2">Model <img src="shrink.gif" onclick="colWidth(2, -0.25)"/><img src="expand.gif" onclick="colWidth(2, 0.25)"/></th>
<th class="c3">Style <img src="shrink.gif" onclick="colWidth(3, -0.25)"/><img src="expand.gif" onclick="colWidth(3, 0.25)"/></th>
<th class="c4">Pass Level <img src="shrink.gif" onclick="colWidth(4, -0.25)"/><img src="expand.gif" onclick="colWidth(4, 0.25)"/></th>
<th class="c5">N95 <img src="shrink.gif" onclick="colWidth(5, -0.25)"/><img src="expand.gif" onclick="colWidth(5, 0.25)"/></th>
</tr>
<xsl:for-each select="*/Respirator">
<tr>
<td class="c0"><xsl:value-of select="DESCRIPTION"/></td>
<td class="c1"><xsl:value-of select="MANUFACTURER"/></td>
<td class="c2"><xsl:value-of select="MASKMODEL"/></td>
<td class="c3"><xsl:value-of select="MASKSTYLE"/></td>
<td class="c4"><xsl:value-of select="FFPASSLEVEL"/></td>
<td class="c5"><xsl:value-of select="N95ENABLE"/></td>
</tr>
</xsl:for-each>
</table>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
