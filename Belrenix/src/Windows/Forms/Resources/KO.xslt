<?xml version="1.0" encoding="utf-8"?>
<!-- Title page: MetaTitle's header (items, year and period dictionaries) as an HTML fragment. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>

  <xsl:template match="/header">
    <h2><xsl:value-of select="@name"/></h2>
    <div>ОКУД <xsl:value-of select="@okud"/></div>
    <xsl:apply-templates select="error-message"/>
    <table class="title">
      <xsl:apply-templates select="list/item"/>
      <tr>
        <td>Отчетный год</td>
        <td><xsl:apply-templates select="dics/dic[@id='s_god']"><xsl:with-param name="name">year</xsl:with-param></xsl:apply-templates></td>
      </tr>
      <tr>
        <td>Отчетный период</td>
        <td><xsl:apply-templates select="dics/dic[@id='s_mes']"><xsl:with-param name="name">period</xsl:with-param></xsl:apply-templates></td>
      </tr>
    </table>
  </xsl:template>

  <xsl:template match="error-message">
    <div class="error"><xsl:for-each select="message"><div><xsl:value-of select="."/></div></xsl:for-each></div>
  </xsl:template>

  <xsl:template match="item">
    <tr>
      <td><xsl:value-of select="@title"/></td>
      <td>
        <nobr>
          <input type="text" name="{@name}" value="{@value}">
            <xsl:attribute name="class">
              <xsl:choose>
                <xsl:when test="@class"><xsl:value-of select="@class"/></xsl:when>
                <xsl:otherwise>input-cell</xsl:otherwise>
              </xsl:choose>
            </xsl:attribute>
            <xsl:if test="@comment"><xsl:attribute name="title"><xsl:value-of select="@comment"/></xsl:attribute></xsl:if>
            <xsl:if test="@type='static' or /header/@readonly"><xsl:attribute name="readonly">readonly</xsl:attribute></xsl:if>
          </input>
          <xsl:if test="@dictionary='true'">
            <input type="button" value="..." onclick="window.external.showDic(this.parentElement.firstChild)"/>
          </xsl:if>
        </nobr>
      </td>
    </tr>
  </xsl:template>

  <xsl:template match="dic">
    <xsl:param name="name"/>
    <select name="{$name}">
      <xsl:if test="/header/@readonly"><xsl:attribute name="disabled">disabled</xsl:attribute></xsl:if>
      <xsl:if test="not(term[@current])"><option value="" selected="selected"></option></xsl:if>
      <xsl:for-each select="term">
        <option value="{@id}">
          <xsl:if test="@current"><xsl:attribute name="selected">selected</xsl:attribute></xsl:if>
          <xsl:value-of select="."/>
        </option>
      </xsl:for-each>
    </select>
  </xsl:template>
</xsl:stylesheet>
