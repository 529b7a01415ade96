/*
 * Collects page generators in order and joins their markup into one document under a header. Each
 * generator's next-page placeholder is replaced with the first page id of the generator after it.
 * add renders each generator, keeps only those with output, and hands a new skip-to id back to
 * earlier generators. link or toGen then produce the joined text once and cache it.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class DataGeneratorLinker : List<DataGenerator> {

    public const String HEADER = "[[LEEDOVOCA 1.0]]";
    private const long serialVersionUID = 1L;
    private String name;
    private String linked_string;

    public DataGeneratorLinker(String name) {
        this.name = name;
    }

    public String getName() {
        return name;
    }

    public Boolean link() {
        StringBuilder linkedBuilder = new StringBuilder(HEADER + DataGenerator.lineSeparator + DataGenerator.lineSeparator);
        DataGenerator tempDataGenerator = null;
        DataGenerator tempDataGenerator_prev = null;
        // Set only when there are at least two generators, so a lone generator keeps its last-page
        // placeholder.
        DataGenerator lastDataGenerator = this.Count > 1 ? this[this.Count - 1] : null;
        for (int i = 0; i < this.Count; i++) {
            tempDataGenerator = this[i];
            if (tempDataGenerator == null) continue;
            // Each generator is written once its successor is known, and null entries are passed
            // over so the link spans them.
            if (tempDataGenerator_prev != null)
			{
                linkedBuilder.Append(tempDataGenerator_prev.symbol2real(
                    tempDataGenerator.getFirstPageid(), tempDataGenerator_prev.getSkiptoPageid()));
                linkedBuilder.Append(DataGenerator.lineSeparator);
            }
            tempDataGenerator_prev = tempDataGenerator;
        }
        // The final generator is appended unchanged, so its own next and skip-to placeholders stay
        // in the output.
        if (tempDataGenerator_prev != null)
        {
            linkedBuilder.Append(tempDataGenerator_prev.getGenstring());
        }
        linked_string = linkedBuilder.ToString();
        if (lastDataGenerator != null)
        {
            linked_string = FlashXmlFunc.replaceAll(linked_string, Names.PAGEID_LAST_SYMBOL, lastDataGenerator.getFirstPageid());
        }
        return true;
    }

    public Boolean add(DataGenerator dataGenerator) {
        if (dataGenerator == null) return false;
        if (dataGenerator.getGenstring() == null) dataGenerator.toGen();
        // A new skip-to id is given to earlier generators, going back to the nearest one that
        // already holds one. Adding "close*" after A and B with none set gives both "close*"; a
        // later "x*" then reaches only the close generator.
        String skipto_pageid = dataGenerator.findFirstSkiptoPageid();
        if (skipto_pageid != null)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].getSkiptoPageid() != null) break;
                this[i].setSkiptoPageid(skipto_pageid);
            }
        }
        if (dataGenerator.getGenstring() != null)
        {
            base.Add(dataGenerator);
            return true;
        }
        return false;
    }

    public Boolean add(DataGeneratorLinker dataGeneratorLinker) {
        if (dataGeneratorLinker == null) return false;
        for (int i = 0; i < dataGeneratorLinker.Count; i++) {
            this.add(dataGeneratorLinker[i]);
        }
        return true;
    }

    public String toString() {
        return this.toGen();
    }

    public String toGen() {
        // Links only once, so generators added afterwards are not reflected, and an empty list
        // gives null.
        if (this.linked_string == null && this.Count > 0) this.link();
        return this.linked_string;
    }

}
