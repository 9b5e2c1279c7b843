<?xml version="1.0" encoding="utf-8"?>
<!-- Fit test report of one record: FittestReport.xml (DBreportManager.CreateFitTestXMLFile). Style
     sheets 0 and 1 rule 0 take the page margins (FrmRpView). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html" encoding="utf-8"/>
<xsl:template match="/fittest">
<html>
<head>
<title>Fit Test Report</title>
<style type="text/css">body { margin-top: 1in; margin-bottom: 1in; margin-left: 1in; margin-right: 1in; font-family: Arial, sans-serif; font-size: 10pt; }</style>
<style type="text/css" media="print">body { margin-top: 1in; margin-bottom: 1in; margin-left: 1in; margin-right: 1in; }</style>
<style type="text/css">
table { border-collapse: collapse; }
th { text-align: left; padding-right: 0.25in; }
td { padding-right: 0.25in; }
h1 { font-size: 14pt; }
</style>
</head>
<body>
<h1>Fit Test Report</h1>
<p><xsl:value-of select="CompanyLine"/></p>
<p>Date: <xsl:value-of select="current_date"/></p>
<table>
<tr><th>Name</th><td><xsl:value-of select="FullName"/></td></tr>
<tr><th>ID Number</th><td><xsl:value-of select="IDnumber"/></td></tr>
<tr><th>Company</th><td><xsl:value-of select="Company"/></td></tr>
<tr><th>Location</th><td><xsl:value-of select="Location"/></td></tr>
<tr><th>Note</th><td><xsl:value-of select="PeopleNote"/></td></tr>
<xsl:if test="string(Custom1Label)"><tr><th><xsl:value-of select="Custom1Label"/></th><td><xsl:value-of select="Custom1Data"/></td></tr></xsl:if>
<xsl:if test="string(Custom2Label)"><tr><th><xsl:value-of select="Custom2Label"/></th><td><xsl:value-of select="Custom2Data"/></td></tr></xsl:if>
<xsl:if test="string(Custom3Label)"><tr><th><xsl:value-of select="Custom3Label"/></th><td><xsl:value-of select="Custom3Data"/></td></tr></xsl:if>
<xsl:if test="string(Custom4Label)"><tr><th><xsl:value-of select="Custom4Label"/></th><td><xsl:value-of select="Custom4Data"/></td></tr></xsl:if>
<tr><th>Test Date</th><td><xsl:value-of select="TestDate"/></td></tr>
<tr><th>Due Date</th><td><xsl:value-of select="DueDate"/></td></tr>
<tr><th>Operator</th><td><xsl:value-of select="Operator"/></td></tr>
<tr><th>PortaCount S/N</th><td><xsl:value-of select="SerialNo"/></td></tr>
<tr><th>N95 Companion</th><td><xsl:value-of select="Companion"/></td></tr>
<tr><th>Protocol</th><td><xsl:value-of select="ProtocolName"/></td></tr>
<tr><th>Method</th><td><xsl:value-of select="method"/></td></tr>
<tr><th>Respirator</th><td><xsl:value-of select="Description"/></td></tr>
<tr><th>Manufacturer</th><td><xsl:value-of select="Manufacturer"/></td></tr>
<tr><th>Model</th><td><xsl:value-of select="Model"/></td></tr>
<tr><th>Style</th><td><xsl:value-of select="MaskStyle"/></td></tr>
<tr><th>Approval</th><td><xsl:value-of select="Approval"/></td></tr>
<tr><th>Size</th><td><xsl:value-of select="MaskSize"/></td></tr>
<tr><th>Pass Level</th><td><xsl:value-of select="FFpassLevel"/></td></tr>
<tr><th>Overall Fit Factor</th><td><xsl:value-of select="OverallFF"/></td></tr>
<tr><th>Overall Pass</th><td><xsl:value-of select="OverallPass"/></td></tr>
</table>
<h2>Exercises</h2>
<table>
<tr><th>Exercise</th><th>Time (s)</th><th>Fit Factor</th><th>Pass</th></tr>
<xsl:for-each select="exercise">
<tr><td><xsl:value-of select="name"/></td><td><xsl:value-of select="durationsec"/></td><td><xsl:value-of select="fitfactor"/></td><td><xsl:value-of select="pass"/></td></tr>
</xsl:for-each>
</table>
<xsl:if test="signature = 'visible'">
<p>Signature: ______________________________</p>
</xsl:if>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
