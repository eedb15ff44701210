<?xml version="1.0" encoding="utf-8"?>
<!-- Form list of a new report: MetaFormCollection's items as radio buttons named selform; the
     form chosen last (or else the first) is preselected. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>

  <xsl:template match="/list">
    <h3>Формы отчетов</h3>
    <xsl:for-each select="item">
      <div>
        <input type="{@type}" name="{@name}" value="{@value}">
          <xsl:if test="@current or (position() = 1 and not(../item[@current]))">
            <xsl:attribute name="checked">checked</xsl:attribute>
          </xsl:if>
        </input>
        <xsl:value-of select="@title"/>
      </div>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
