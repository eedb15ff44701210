<?xml version="1.0" encoding="utf-8"?>
<!-- Section page: MetaForm's current section as an HTML table. Data inputs sit directly in a NOBR
     with class input-cell (error-input on errors); the first TD of each row holds
     SPAN/SPAN with the row text. Sections are chosen through the report's tabs, so the navigator
     is not drawn. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>

  <xsl:template match="/MetaControl">
    <script language="javascript">
      function addRow(button) {
        var row = button.parentElement.parentElement;
        while (row.tagName != "TR") row = row.parentElement;
        var copy = row.cloneNode(true);
        var inputs = copy.getElementsByTagName("INPUT");
        for (var i = 0; i &lt; inputs.length; i++) if (inputs[i].type == "text") inputs[i].value = "";
        button.value = "-";
        button.onclick = function () { delRow(this); };
        row.parentElement.insertBefore(copy, row.nextSibling);
      }
      function delRow(button) {
        var row = button.parentElement.parentElement;
        while (row.tagName != "TR") row = row.parentElement;
        row.parentElement.removeChild(row);
      }
    </script>
    <div class="info">
      <xsl:value-of select="info/@formName"/>
      <xsl:if test="info/@name">: <xsl:value-of select="info/@name"/></xsl:if>
      <xsl:if test="info/@obj"> (<xsl:value-of select="info/@obj"/>)</xsl:if>
      <xsl:text>, </xsl:text>
      <xsl:value-of select="dic[@id='s_mes']/term[@current]"/>
      <xsl:text> </xsl:text>
      <xsl:value-of select="dic[@id='s_god']/term[@current]"/>
    </div>
    <xsl:apply-templates select="error-message[message] | error-message-detail[message]"/>
    <xsl:apply-templates select="section"/>
  </xsl:template>

  <xsl:template match="error-message | error-message-detail">
    <div class="error"><xsl:for-each select="message"><div><xsl:value-of select="."/></div></xsl:for-each></div>
  </xsl:template>

  <xsl:template match="section">
    <h3><xsl:value-of select="title"/></h3>
    <table class="section" border="1" cellspacing="0">
      <xsl:apply-templates select="table/row"/>
    </table>
  </xsl:template>

  <xsl:template match="row[@type='header']">
    <tr class="header">
      <xsl:for-each select="cell"><th><xsl:value-of select="cell-text"/></th></xsl:for-each>
    </tr>
  </xsl:template>

  <xsl:template match="row">
    <tr>
      <xsl:apply-templates select="cell"/>
    </tr>
  </xsl:template>

  <xsl:template match="cell[@type='rowname']">
    <td class="rowname" title="{cell-text}">
      <span><span><xsl:value-of select="cell-text"/></span></span>
      <xsl:for-each select="button[@name='multy']">
        <xsl:choose>
          <xsl:when test="@type='add'"><input type="button" value="+" onclick="addRow(this)"/></xsl:when>
          <xsl:otherwise><input type="button" value="-" onclick="delRow(this)"/></xsl:otherwise>
        </xsl:choose>
      </xsl:for-each>
    </td>
  </xsl:template>

  <xsl:template match="cell">
    <td>
      <xsl:value-of select="cell-text"/>
      <xsl:apply-templates select="input | static"/>
    </td>
  </xsl:template>

  <xsl:template match="static">
    <span><xsl:value-of select="@value"/></span>
  </xsl:template>

  <xsl:template match="input">
    <nobr>
      <input type="text" name="{@name}" value="{@value}" maxlength="{@len}">
        <xsl:attribute name="class">
          <xsl:choose>
            <xsl:when test="@class"><xsl:value-of select="@class"/></xsl:when>
            <xsl:otherwise>input-cell</xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
        <xsl:if test="@comment"><xsl:attribute name="title"><xsl:value-of select="@comment"/></xsl:attribute></xsl:if>
        <xsl:if test="../../cell[@type='rowname']/button[@name='multy']">
          <xsl:attribute name="onchange">window.external.refreshRowName(this)</xsl:attribute>
        </xsl:if>
      </input>
      <xsl:choose>
        <xsl:when test="@depend='true' and @dependCell">
          <input type="button" value="..." onclick="window.external.showDependDic(this.parentElement.firstChild, document.getElementsByName('{@dependCell}')[0].value)"/>
        </xsl:when>
        <xsl:when test="@dic">
          <input type="button" value="..." onclick="window.external.showDic(this.parentElement.firstChild)"/>
        </xsl:when>
      </xsl:choose>
    </nobr>
  </xsl:template>
</xsl:stylesheet>
