<?xml version="1.0" encoding="utf-8"?>
<!-- Fit test card of one record: FittestCard.xml (DBreportManager.CreateFittestCardXMLFile). Style
     sheets 0 and 1 rule 0 take the card margins (FrmRpView). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html" encoding="utf-8"/>
<xsl:template match="/fittest_card">
<html>
<head>
<title>Fit Test Card</title>
<style type="text/css">body { margin-top: 0.25in; margin-bottom: 0.25in; margin-left: 0.25in; margin-right: 0.25in; font-family: Arial, sans-serif; font-size: 8pt; }</style>
<style type="text/css" media="print">body { margin-top: 0.25in; margin-bottom: 0.25in; margin-left: 0.25in; margin-right: 0.25in; }</style>
<style type="text/css">
th { text-align: left; padding-right: 0.1in; }
h1 { font-size: 10pt; }
</style>
</head>
<body>
<h1>Fit Test Card</h1>
<table>
<tr><th>Name</th><td><xsl:value-of select="fullname"/></td></tr>
<tr><th>ID</th><td><xsl:value-of select="idnumber"/></td></tr>
<tr><th>Test Date</th><td><xsl:value-of select="testdate"/></td></tr>
<tr><th>Due</th><td><xsl:value-of select="next_testdate"/></td></tr>
<tr><th>Mfg</th><td><xsl:value-of select="resp_mfg"/></td></tr>
<tr><th>Model</th><td><xsl:value-of select="resp_model"/></td></tr>
<tr><th>Style</th><td><xsl:value-of select="resp_style"/></td></tr>
<tr><th>Size</th><td><xsl:value-of select="resp_size"/></td></tr>
<tr><th>Overall FF</th><td><xsl:value-of select="results_overall"/></td></tr>
<tr><th>FF/Pass</th><td><xsl:value-of select="results_passlevel"/></td></tr>
<tr><th>Pass</th><td><xsl:value-of select="results_passed"/></td></tr>
<tr><th>Protocol</th><td><xsl:value-of select="protocol"/></td></tr>
<tr><th>Operator</th><td><xsl:value-of select="operator"/></td></tr>
<tr><th>Method</th><td><xsl:value-of select="method"/></td></tr>
</table>
<p><xsl:value-of select="company_line"/></p>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
